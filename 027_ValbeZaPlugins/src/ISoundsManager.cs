/*
 * Sound plugin: it lists built-in sounds and supported file extensions, maps sound names to file
 * paths, plays a sound by name or by ISoundSettings, with a force flag or as a cancellable task,
 * and speaks text.
 */
using System.Collections.Generic;
using System.Threading;
using System.Threading.Tasks;

namespace ValbeZa.Plugins
{
    public interface ISoundsManager : IPlugin
    {
        bool IsSoundsEnabled { get; }

        IEnumerable<string> SupportedSoundFileExtensions { get; }
        
        IEnumerable<string> GetBuildInSounds();
        string GetSoundFilePath(string sound);
        string GetAdjustedSoundFilePath(string filePath);
        
        void PlaySound(string sound);
        void PlaySound(ISoundSettings sound);
        void PlaySound(string sound, bool force);
        Task PlaySoundAsync(string sound, CancellationToken token);
        void SpeakText(string textToSpeak);
    }
}
