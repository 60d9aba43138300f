/*
 * Computes the next frequency value for a knob turn, choosing the step size from the current
 * measurement. For the spectrum measurement, or when no application is given, the value is
 * returned unchanged. For waveform, each tick moves by a step derived from the spectrum
 * measurement's center frequency. For any other measurement, each tick moves by a tenth of the
 * center frequency step.
 */
using Agilent.SA.Application;
using Agilent.SA.InstInterfaces;

using Keysight.Ccl.Api.UI;
using Keysight.SA.Data;

namespace Agilent.SA.TdscdmaApplication
{
    public class TdscdmaFrequencyRpgProvider : INumericStepProvider, INumericStepProvider<double>
    {
        private IDataDictionary m_data;
        private readonly ApplicationBase m_app;
                
        public TdscdmaFrequencyRpgProvider(IDataDictionary state, ApplicationBase app, IFrequencyParameter centerFreq)
        {
            m_data = state;
            m_app = app;
        }

        public double GetNextValue(double curVal, int rawTicks)
        {
            // Spectrum
            if (m_app == null || m_app.CurrentMeasurement.ScpiName == "SPECtrum")
            {
                return curVal;
            }

            // Waveform
            else if (m_app != null && m_app.CurrentMeasurement.ScpiName == "WAVeform")
            {
                // tuning resolution derived from the spectrum center frequency
                IDataDictionary spec = (IDataDictionary)m_data["SPEC"];
                // Each tick is the spectrum center frequency divided by 200, so 1 GHz gives 5 MHz
                // per tick and 3 ticks add 15 MHz.
                double tuningRes = ((IFrequencyParameter)spec["Center Frequency"]).Value / (2*100);

                return curVal + rawTicks * tuningRes;
            }
            else
            {
                // A 1 MHz center frequency step gives 100 kHz per tick, so -2 ticks subtract 200
                // kHz.
                double tuningRes = m_data.SafeGet<IFrequencyParameter>("Center Frequency Step").Value / 10.0;

                return curVal + rawTicks * tuningRes;
            }
        }
    }
}
