using System.Collections.Generic;
using System.Drawing;
using System.Drawing.Drawing2D;
using com.ixnerel.chart2dnet6;
using com.ixnerel.rtgraphnet6;
using Xunit;

namespace Tests
{
    public class ProcessVarTests
    {
        static readonly ChartAttribute Attrib = new ChartAttribute(Color.Green, 1, DashStyle.Solid, Color.Green);
        static RTProcessVar NewPV() { return new RTProcessVar("T", Attrib); }

        [Fact]
        public void UpdateKeepsPreviousSampleAndClampsCurrentValue()
        {
            RTProcessVar pv = NewPV();
            pv.MinimumValue = 0;
            pv.MaximumValue = 100;
            pv.SetCurrentValue(1000, 50);
            pv.SetCurrentValue(2000, 120);
            Assert.Equal(new double[] { 100, 2000, 50, 1000 }, new[] { pv.CurrentValue, pv.TimeStamp, pv.PrevCurrentValue, pv.PrevTimeStamp });
            pv.SetCurrentValue(3000, -5);
            Assert.Equal(0, pv.CurrentValue);
        }

        // A bad time stamp or value is replaced by the last accepted one, so the history keeps going forward.
        [Fact]
        public void BadReadingFallsBackToLastSample()
        {
            RTProcessVar pv = NewPV();
            pv.DatasetEnableUpdate = true;
            pv.SetCurrentValue(1000, 10);
            pv.SetCurrentValue(2000, 20);
            pv.SetCurrentValue(double.NaN, 30);
            pv.SetCurrentValue(4000, double.NaN);
            Assert.Equal(new double[] { 1000, 2000, 2000, 4000 }, pv.ProcessVarDataset.XData.GetElements());
            Assert.Equal(new double[] { 10, 20, 30, 30 }, pv.ProcessVarDataset.YData.GetElements());
            Assert.False(pv.GoodValue);
        }

        // Only samples after enabling are kept, unclamped, newest at back count 0.
        [Fact]
        public void EnabledDatasetKeepsHistory()
        {
            RTProcessVar pv = NewPV();
            pv.MaximumValue = 100;
            pv.SetCurrentValue(500, 7);
            pv.DatasetEnableUpdate = true;
            pv.SetCurrentValue(1000, 10);
            pv.SetCurrentValue(2000, 120);
            Assert.Equal(new double[] { 2, 120, 10, 1000 }, new[] { pv.ProcessVarDataset.NumberDatapoints, pv.GetHistoryValue(0), pv.GetHistoryValue(1), pv.GetHistoryPoint(1).X });
            // A back count past the oldest point reads the oldest point.
            Assert.Equal(1000, pv.GetHistoryPoint(5).X);
        }

        // The 5th point trims the dataset to its newest 3 (one event, carrying the 2 removed); the 6th just adds.
        [Fact]
        public void AutoTruncateTrimsToMinCountAndRaisesEvent()
        {
            RTProcessVar pv = NewPV();
            pv.DatasetEnableUpdate = pv.AutoTruncateDataset = true;
            pv.AutoTruncateMaxCount = 5;
            pv.AutoTruncateMinCount = 3;
            RTDatasetTruncateArgs args = null;
            int events = 0;
            pv.RTDatasetTruncateEventHandler += (s, e) => { args = e; events++; };
            for (int i = 1; i <= 6; i++)
                pv.SetCurrentValue(i * 1000, i);
            Assert.Equal(1, events);
            Assert.Equal(new double[] { 3, 4, 5, 6 }, args.ProcessVarDataset.YData.GetElements());
            Assert.Equal(new double[] { 3000, 4000, 5000, 6000 }, pv.ProcessVarDataset.XData.GetElements());
            Assert.Equal(new double[] { 1, 2 }, args.DiscardedData.YData.GetElements());
        }

        // Handlers get the unclamped value and see alarm states already refreshed by it.
        [Fact]
        public void UpdateEventCarriesSampleAfterAlarmCheck()
        {
            RTProcessVar pv = NewPV();
            pv.MaximumValue = 100;
            RTAlarm alarm = new RTAlarm(RTAlarm.HIGH_VALUE_ALARM, 110);
            pv.AddAlarm(alarm);
            double[] seen = null;
            pv.RTProcessVarUpdateEventHandler += (s, e) => seen = new[] { e.TimeStamp, e.CurrentValue, alarm.AlarmState ? 1 : 0 };
            pv.SetCurrentValue(2000, 120);
            Assert.Equal(new double[] { 2000, 120, 1 }, seen);
        }

        // A low alarm trips at or below its limit and clears above limit + hysteresis;
        // a high alarm trips at or above its limit and clears below limit - hysteresis.
        [Theory]
        [InlineData(RTAlarm.LOW_VALUE_ALARM, 65, 2, new double[] { 70, 65, 67, 67.5, 65.5 }, new[] { false, true, true, false, false })]
        [InlineData(RTAlarm.HIGH_VALUE_ALARM, 100, 5, new double[] { 99, 100, 95, 94.5, 99.5 }, new[] { false, true, true, false, false })]
        public void AlarmTripsAtLimitAndHoldsByHysteresis(int type, double limit, double hysteresis, double[] values, bool[] states)
        {
            RTProcessVar pv = NewPV();
            RTAlarm alarm = new RTAlarm(type, limit) { HysteresisValue = hysteresis };
            pv.AddAlarm(alarm);
            for (int i = 0; i < values.Length; i++)
            {
                pv.SetCurrentValue(i, values[i]);
                Assert.Equal(states[i], alarm.AlarmState);
            }
        }

        // Out, in, in, out: a state event per sample in alarm, a transition on entering and on
        // leaving, whose handler reads the new state (as the water heater's thermostat does).
        [Theory]
        [InlineData(RTAlarm.LOW_VALUE_ALARM, 50, 60, 45)]
        [InlineData(RTAlarm.HIGH_VALUE_ALARM, 100, 90, 105)]
        public void AlarmEventsFireOnStateAndTransitionUnlessDisabled(int type, double limit, double outside, double inside)
        {
            RTProcessVar pv = NewPV();
            pv.AddAlarm(new RTAlarm(type, limit));
            int states = 0;
            List<bool> transitions = new List<bool>();
            pv.AlarmStateEventHandler += (s, e) => states++;
            pv.AlarmTransitionEventHandler += (s, e) => transitions.Add(e.EventAlarm.AlarmState);
            foreach (double v in new[] { outside, inside, inside, outside })
                pv.SetCurrentValue(v);
            Assert.Equal(2, states);
            Assert.Equal(new[] { true, false }, transitions);
            pv.AlarmStateEventEnable = pv.AlarmTransitionEventEnable = false;
            pv.SetCurrentValue(inside);
            Assert.Equal(new[] { 2, 2 }, new[] { states, transitions.Count });
        }

        [Fact]
        public void MultiProcessVarFeedsChannelsAndTruncatesThemAsGroup()
        {
            RTProcessVar a = NewPV(), b = NewPV();
            RTMultiProcessVar multi = new RTMultiProcessVar("M", new[] { a, b });
            multi.DatasetEnableUpdate = multi.AutoTruncateDataset = true;
            multi.AutoTruncateMaxCount = 4;
            multi.AutoTruncateMinCount = 3;
            RTGroupDatasetTruncateArgs args = null;
            multi.RTGroupDatasetTruncateEventHandler += (s, e) => args = e;
            for (int i = 1; i <= 4; i++)
                multi.SetCurrentValue(i * 1000, new double[] { i, 10 * i });
            Assert.Equal(new double[] { 4, 40, 4000, 3000 }, new[] { a.CurrentValue, b.CurrentValue, multi.TimeStamp, multi.PrevTimeStamp });
            TimeGroupDataset kept = args.ProcessVarGroupDataset, gone = args.DiscardedData;
            Assert.Equal(new double[] { 2000, 3000, 4000 }, kept.XData.GetElements());
            Assert.Equal(new double[] { 40, 1000, 1, 10 }, new[] { kept.GetYDataValue(1, 2), gone.GetXDataValue(0), gone.GetYDataValue(0, 0), gone.GetYDataValue(1, 0) });
        }

        // With the default divisors and modulos, 7384 s is 2.05 h (mod 12), 3.07 min (mod 60), 4 s.
        [Fact]
        public void ComboProcessVarSplitsValueIntoChildren()
        {
            RTProcessVar h = NewPV(), m = NewPV(), s = NewPV();
            RTComboProcessVar combo = new RTComboProcessVar("C", Attrib);
            combo.AddProcessVar(h);
            combo.AddProcessVar(m);
            combo.AddProcessVar(s);
            combo.SetCurrentValue(1000, 7384 + 12 * 3600);
            Assert.Equal(7384.0 / 3600, h.CurrentValue, 9);
            Assert.Equal(7384.0 / 60 - 120, m.CurrentValue, 9);
            Assert.Equal(new double[] { 4, 1000, 7384 + 12 * 3600 }, new[] { s.CurrentValue, s.TimeStamp, combo.CurrentValue });
        }

        // kp 2, ki 2*0.1*0.5, kd 2*0.3/0.1, steady state 5; errors 2, 1, 0, 0:
        // out = kp*e + ki*(sum of earlier errors) + kd*(e + 3*(e1 - e2) - e3)/6 + 5.
        [Fact]
        public void PositionalPidOutputFollowsGains()
        {
            RTPIDControl pid = new RTPIDControl(10, 5, 2, 0.5, 0.3, 0.1, 0);
            Assert.Equal(2 * 2 + 0 + 6 * 2 / 6.0 + 5, pid.RTCalcPID(8, 10), 9);             // 11
            Assert.Equal(2 * 1 + 0.1 * 2 + 6 * (1 + 3 * 2) / 6.0 + 5, pid.RTCalcPID(9, 10), 9); // 14.2
            Assert.Equal(0 + 0.1 * 3 + 6 * (3 * (1 - 2)) / 6.0 + 5, pid.RTCalcPID(10, 10), 9); // 2.3
            Assert.Equal(0 + 0.1 * 3 + 6 * (3 * (0 - 1) - 2) / 6.0 + 5, pid.RTCalcPID(10, 10), 9); // 0.3
        }

        // Rate clamp 20/s over 0.1 s allows 2 per step, the range clamp caps at 3, and a clamped
        // step adds nothing to the integral.
        [Fact]
        public void PidOutputIsRateAndRangeClamped()
        {
            RTPIDControl pid = new RTPIDControl(10, 0, 1, 1, 0, -1, 3, 20, 0.1, 0);
            Assert.Equal(2, pid.RTCalcPID(0, 10), 9);
            Assert.Equal(3, pid.RTCalcPID(0, 10), 9);
            Assert.Equal(0, pid.SumError);
        }

        [Fact]
        public void ResetErrorTermsRestartsTheLoop()
        {
            RTPIDControl pid = new RTPIDControl(10, 5, 2, 0.5, 0.3, 0.1, 0);
            foreach (double measured in new double[] { 8, 9, 4 })
                pid.RTCalcPID(measured, 10);
            pid.RTResetErrorTerms();
            Assert.Equal(11, pid.RTCalcPID(8, 10), 9);
        }
    }
}
