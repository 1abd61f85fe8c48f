/*
 * Wraps one SpeechSynthesizer in a lazily created shared instance that speaks text asynchronously
 * on the default audio device. Speak acts only on Windows 10 or later and cancels any queued
 * speech first, so a new text replaces the previous one. Speed and Volume store their value and
 * pass it on to the synthesizer.
 */
using System;
using System.Speech.Synthesis;
using Calravex.Utils.Logging;

namespace Aufgaben.Tools
{
    public class TextToSpeech : IDisposable
    {
        private readonly SpeechSynthesizer speaker = new SpeechSynthesizer();
        private static TextToSpeech _instance;
        private int _speed = 1;
        private int _volume = 100;

        private TextToSpeech()
        {
            try
            {
                // A failure here is logged, and the instance is still created.
                speaker.SetOutputToDefaultAudioDevice();
            }
            catch (Exception ex)
            {
                Logger.Instance.Exception(Logger.LogLevel.Fatal, "Fehler bei der Sprachausgabe", ex);
            }
        }

        ~TextToSpeech()
        {
            StopSpeaking();
            speaker.Dispose();
        }

        public void Dispose()
        {
            speaker.Dispose();
        }

        public static TextToSpeech Instance
        {
            get
            {
                return getInstance();
            }
        }

        public int Speed
        {
            get
            {
                return _speed;
            }
            set
            {
                _speed = value;
                // SpeechSynthesizer.Rate accepts -10 to 10; the field is set before the
                // synthesizer sees the value.
                speaker.Rate = _speed;
            }
        }

        public int Volume
        {
            get
            {
                return _volume;
            }
            set
            {
                _volume = value;
                // SpeechSynthesizer.Volume accepts 0 to 100.
                speaker.Volume = _volume;
            }
        }

        public void Speak(string text)
        {
            // Below Windows 10 the call does nothing; the version lookup runs on every call.
            if (!SysInfos.IsWin10Up())
                return;

            try
            {
                StopSpeaking();
                // Returns at once while speech continues in the background.
                speaker.SpeakAsync(text);
            }
            catch (Exception ex)
            {
                Logger.Instance.Exception(Logger.LogLevel.Fatal, "Fehler bei der Sprachausgabe", ex);
            }
        }

        public void StopSpeaking()
        {
            try
            {
                // All exceptions are swallowed, so callers such as Speak and the finalizer never
                // see a failure here.
                speaker.SpeakAsyncCancelAll();
            }
            catch (Exception)
            {
            }
        }

        private static TextToSpeech getInstance()
        {
            // Created on first access and reused afterwards.
            if (_instance == null)
            {
                _instance = new TextToSpeech();
            }
            return _instance;
        }
    }
}
