/*
 * Wraps one shared SpeechSynthesizer that speaks to the default audio device and is reached
 * through the lazily created Instance. Speed and Volume keep their own copies and push each change
 * to the synthesizer's Rate and Volume. Speak first cancels queued asynchronous speech and then
 * speaks synchronously, blocking until it is done.
 */
namespace Calravex.Utils.Multimedia
{
    using global::System;
    using global::System.Speech.Synthesis;
    using global::System.Globalization;
    using global::System.Linq;

    public class TextToSpeech : IDisposable
    {
        private static TextToSpeech _instance;
        /// <summary>
        /// The first read creates the instance, and every later read returns that same object.
        /// </summary>
        public static TextToSpeech Instance
        {
            get
            {
                return GetInstance();
            }
        }

        /// <summary>
        /// Passed to Rate, which the synthesizer accepts only from -10 to 10; 0 is normal speed.
        /// </summary>
        public int Speed
        {
            get { return _speed; }
            set
            {
                _speed = value;
                speaker.Rate = _speed;
            }
        }
        public int Volume
        {
            get { return _volume; }
            set
            {
                _volume = value;
                speaker.Volume = _volume;
            }
        }

        private readonly SpeechSynthesizer speaker = new SpeechSynthesizer();

        private int _speed = 0;
        private int _volume = 100;


        private TextToSpeech ()
        {
            speaker.SetOutputToDefaultAudioDevice();
        }

        ~TextToSpeech()
        {
            StopSpeaking();
            speaker.Dispose();
        }

        public void Dispose()
        {
            Dispose(true);
            GC.SuppressFinalize(this);
        }

        public string GetVoices()
        {
            // Lists installed voices for the current culture, one name per line separated by CRLF,
            // or an empty string when none match.
            return String.Join("\r\n", speaker.GetInstalledVoices(CultureInfo.CurrentCulture).Select(s => s.VoiceInfo.Name));
        }

        public void Speak(string text)
        {
            //Stop
            this.StopSpeaking();
            // Synchronous call that returns only after the text has been spoken.
            this.speaker.Speak(text);
        }

        public void StopSpeaking()
        {
            //Stop
            try
            {
                speaker.SpeakAsyncCancelAll();
            }
            catch (Exception)
            {
            }
        }

        protected virtual void Dispose(bool disposing)
        {
            if (disposing)
            {
                speaker.Dispose();
            }
        }

        private static TextToSpeech GetInstance()
        {
            if (_instance == null)
            {
                _instance = new TextToSpeech();
            }
            return _instance;
        }
    }
}
