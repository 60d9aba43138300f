/*
 * Moves a frequency by exactly one center frequency step per call, up or down, and never returns
 * below zero. The step parameter object is looked up once in the constructor, and its Value is
 * read again on every call.
 */
using Agilent.SA.InstInterfaces;
using Agilent.SA.Measurements;

using Keysight.Ccl.Api.UI;
using Keysight.SA.Data;

namespace Agilent.SA.TdscdmaApplication
{
    public class TdscdmaFrequencyStepProvider : INumericStepProvider, INumericStepProvider<double>
    {
        private IFrequencyParameter m_centerFreqStep;
        private IDataDictionary m_data;

        public TdscdmaFrequencyStepProvider(IDataDictionary state)
        {
            m_data = state;
            m_centerFreqStep = m_data["Center Frequency Step"] as IFrequencyParameter;
        }

        public double GetNextValue(double curVal, int stepCount)
        {
            double value = 0.0;
            double stepSize = m_centerFreqStep.Value;
            // Only the sign of stepCount matters: 5 still moves a single step, and 0 counts as up.
            StepDirection direction = ((stepCount >= 0) ? StepDirection.UP : StepDirection.DOWN);
            switch (direction)
            {
                case StepDirection.UP:
                    value = curVal + stepSize;
                    break;
                case StepDirection.DOWN:
                    value = curVal - stepSize;
                    break;
            }
            // A step below zero stops at zero.
            if (value < 0.0)
                value = 0.0;

            return value;
        }
    }
}
