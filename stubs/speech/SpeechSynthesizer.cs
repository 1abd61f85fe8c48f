// STAND-IN for the Windows speech engine (System.Speech.dll of .NET Framework), which Mono lacks.
// It has exactly the members that Aufgaben.Tools.TextToSpeech and Calravex.Utils.Multimedia.TextToSpeech
// call, with the signatures of the real assembly; instead of speaking through a loudspeaker it writes
// each text it is asked to speak as one line "[Sprachausgabe] <text>" to standard output.
// It is not signed: Mono binds the program's reference (System.Speech 4.0.0.0, public key token
// 31bf3856ad364e35) to the System.Speech.dll beside it by name, without checking the token.
using System;
using System.Collections.ObjectModel;
using System.Globalization;

namespace System.Speech.Synthesis
{
    /// <summary>The handle of one spoken text; the stand-in speaks at once, so it is always completed.</summary>
    public class Prompt
    {
        public bool IsCompleted { get; internal set; }
    }

    /// <summary>A voice of the speech engine.</summary>
    public class InstalledVoice
    {
        public VoiceInfo VoiceInfo { get; internal set; }
    }

    /// <summary>The description of a voice.</summary>
    public class VoiceInfo
    {
        public string Name { get; internal set; }
    }

    /// <summary>Writes the texts to speak to standard output.</summary>
    public sealed class SpeechSynthesizer : IDisposable
    {
        private int rate;
        private int volume = 100;

        /// <summary>Speaking rate from -10 to 10, as the real engine accepts.</summary>
        public int Rate
        {
            get => rate;
            set => rate = value is >= -10 and <= 10 ? value : throw new ArgumentOutOfRangeException(nameof(value));
        }

        /// <summary>Volume from 0 to 100, as the real engine accepts.</summary>
        public int Volume
        {
            get => volume;
            set => volume = value is >= 0 and <= 100 ? value : throw new ArgumentOutOfRangeException(nameof(value));
        }

        /// <summary>The "default audio device" of this stand-in is standard output.</summary>
        public void SetOutputToDefaultAudioDevice()
        {
        }

        /// <summary>The stand-in has no voices.</summary>
        public ReadOnlyCollection<InstalledVoice> GetInstalledVoices(CultureInfo culture)
        {
            return new ReadOnlyCollection<InstalledVoice>(new InstalledVoice[0]);
        }

        public void Speak(string textToSpeak)
        {
            if (textToSpeak == null) throw new ArgumentNullException(nameof(textToSpeak));
            Console.Out.WriteLine("[Sprachausgabe] " + textToSpeak);
        }

        public Prompt SpeakAsync(string textToSpeak)
        {
            Speak(textToSpeak);
            return new Prompt { IsCompleted = true };
        }

        /// <summary>Nothing is ever pending: every text is written at once.</summary>
        public void SpeakAsyncCancelAll()
        {
        }

        public void Dispose()
        {
        }
    }
}
