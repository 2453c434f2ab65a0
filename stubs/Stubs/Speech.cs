// Stand-in for System.Speech's speech synthesis, which Mono lacks: the text is handed to
// Debian's espeak-ng, with the Cantonese voice for a zh-HK culture and the English one otherwise.
// Where the environment variable SPEECH_WAV names a file, espeak-ng writes the speech there.
using System.Diagnostics;
using System.Globalization;

namespace System.Speech.Synthesis
{
    public enum VoiceGender
    {
        NotSet
    }

    public enum VoiceAge
    {
        NotSet
    }

    public class SpeechSynthesizer
    {
        private string voice = "en";

        public void SelectVoiceByHints(VoiceGender gender, VoiceAge age, int voiceAlternate, CultureInfo culture)
        {
            voice = culture.Name == "zh-HK" ? "yue" : "en";
        }

        /// <summary>Starts speaking and returns at once.</summary>
        public void SpeakAsync(string textToSpeak)
        {
            var info = new ProcessStartInfo("espeak-ng") { UseShellExecute = false };
            var wav = Environment.GetEnvironmentVariable("SPEECH_WAV");
            info.Arguments = $"-v {voice}" + (string.IsNullOrEmpty(wav) ? "" : $" -w \"{wav}\"") + $" \"{textToSpeak}\"";
            Process.Start(info);
        }
    }
}
