using System;
using System.Collections.Generic;
using System.IO;
using System.Linq;
using System.Media;
using System.Threading;
using System.Threading.Tasks;
using ValbeZa.CoreComponents.Properties;
using ValbeZa.Plugins;

namespace ValbeZa.CoreComponents.SoundsComponents
{
    /// <summary>
    /// Plays the sounds of the user's sounds folder, else of the program's (wave files), and the platform events'
    /// sounds through its SoundsHandler once the managers are loaded.
    /// </summary>
    public sealed class SoundsManager : PluginBaseImpl, ISoundsManager
    {
        private static readonly Guid PluginGuid = new Guid("4F0C2E59-6B1D-4C1B-9E0C-2D7B3C51A8E4");

        public SoundsManager()
        {
            Instance = this;
        }

        internal static SoundsManager Instance { get; private set; }

        public override Guid Id => PluginGuid;

        public override string Name => "Sounds";

        public override string Description => "Plays the platform's sounds";

        /// <summary>
        /// The global sound switch of the user's preferences (on while there are none).
        /// </summary>
        public bool IsSoundsEnabled => Core?.PreferenceManager?.Sounds?.IsSoundsEnabled ?? true;

        public IEnumerable<string> SupportedSoundFileExtensions => new[] { ".wav" };

        public override void Loaded()
        {
            new SoundsHandler(this).Init();
        }

        internal void Handle(SoundType type)
        {
            PlaySound(type.ToString());
        }

        /// <summary>
        /// The names (without extension) of the wave files of both sounds folders.
        /// </summary>
        public IEnumerable<string> GetBuildInSounds()
        {
            return SoundDirectories().Where(Directory.Exists)
                                     .SelectMany(dir => Directory.GetFiles(dir))
                                     .Where(file => SupportedSoundFileExtensions.Contains(Path.GetExtension(file).ToLowerInvariant()))
                                     .Select(Path.GetFileNameWithoutExtension)
                                     .Distinct()
                                     .ToList();
        }

        /// <summary>
        /// The user's sound of that name, else the program's; with no sounds folder at all, an error.
        /// </summary>
        public string GetSoundFilePath(string sound)
        {
            var directories = SoundDirectories().Where(Directory.Exists).ToList();
            if (directories.Count == 0)
                throw new DirectoryNotFoundException(string.Format(Resources.Str_SoundsManager_MissingSoundsDir_Exception_Message_Format ?? "{0}", Core.Settings.SoundsDir));
            var fileName = Path.HasExtension(sound) ? sound : sound + ".wav";
            return directories.Select(dir => Path.Combine(dir, fileName)).FirstOrDefault(File.Exists);
        }

        /// <summary>
        /// An existing file as it is; else the sound of its file name.
        /// </summary>
        public string GetAdjustedSoundFilePath(string filePath)
        {
            return File.Exists(filePath) ? filePath : GetSoundFilePath(Path.GetFileName(filePath));
        }

        public void PlaySound(string sound)
        {
            PlaySound(sound, false);
        }

        public void PlaySound(ISoundSettings sound)
        {
            if (sound != null && sound.IsEnabled)
                PlaySound(sound.Sound);
        }

        public void PlaySound(string sound, bool force)
        {
            if (!IsSoundsEnabled && !force)
                return;
            string path = sound;
            try
            {
                path = GetAdjustedSoundFilePath(sound);
                if (path == null)
                {
                    Core.Log?.Info(InfoLogLevel.Warning, Name, "Sound not found: {0}", sound);
                    return;
                }
                using (var player = new SoundPlayer(path))
                {
                    player.Load();
                    player.Play();
                }
            }
            catch (Exception ex)
            {
                Core.Log?.InfoException(Name, "Can't play " + path, ex);
            }
        }

        public Task PlaySoundAsync(string sound, CancellationToken token)
        {
            return Task.Run(() => PlaySound(sound), token);
        }

        /// <summary>
        /// No speech engine runs here: the text is logged.
        /// </summary>
        public void SpeakText(string textToSpeak)
        {
            Core.Log?.Info(InfoLogLevel.Info, Name, "Text to speech is not available: {0}", textToSpeak);
        }

        private IEnumerable<string> SoundDirectories()
        {
            return new[] { Core.Settings.SoundsDir, Core.Settings.ProgramDataSoundsDir }.Where(dir => !string.IsNullOrEmpty(dir));
        }
    }
}
