/*
 * Describes one participant in a meeting session as read-only identity, media, role and status
 * properties. It pairs these with async setters that request changes to mute, status, media, role
 * and speaking settings.
 */
using System.Threading.Tasks;

namespace MeetingParticipants;

internal interface IMeetingParticipant
{
    long Id { get; }
    string Name { get; }
    ParticipantChangeKinds.ParticipantChangeKind ChangeKind { get; }
    ZendaRiaGroups.IZendaRiaGroupSession Meeting { get; }
    bool IsVideoOn { get; }
    bool IsAudioOn { get; }
    bool IsHost { get; }
    bool IsModerator { get; }
    bool CanSpeak { get; }
    bool IsOnline { get; }
    Task SetMutedAsync(bool muted);
    ParticipantStates.ParticipantStatus Status { get; }
    ParticipantRoles.ParticipantRole Role { get; }
    ParticipantKinds.ParticipantKind Kind { get; }
    /// <summary>
    /// The status argument is nullable, unlike the Status property, so a caller may pass null.
    /// </summary>
    Task SetStatusAsync(ParticipantStates.ParticipantStatus? status);
    Task SetVideoAsync(bool enabled);
    Task SetAudioAsync(bool enabled);
    Task SetHostAsync(bool enabled);
    Task SetModeratorAsync(bool enabled);
    Task SetSpeakAsync(bool enabled);
    Task SetPresenterAsync(bool enabled);
}
