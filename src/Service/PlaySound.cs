using System.Globalization;
using System.Speech.Synthesis;

namespace Beeper.Service
{
    /// <summary>
    /// Speaks an order's number when it is called.
    /// </summary>
    public class PlaySound
    {
        /// <summary>
        /// Speaks the serial number in a zh-HK voice for hkSound, else in English; returns at once.
        /// </summary>
        public void Play(int serialNumber, bool hkSound)
        {
            var synth = new SpeechSynthesizer();
            synth.SelectVoiceByHints(VoiceGender.NotSet, VoiceAge.NotSet, 0, new CultureInfo(hkSound ? "zh-HK" : "en-US"));
            synth.SpeakAsync(serialNumber.ToString());
        }
    }
}
