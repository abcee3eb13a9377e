using com.ixnerel.chart2dnet6;
using System.Collections.Generic;
using System;
using System.Drawing;
using System.Windows.Forms;

namespace com.ixnerel.rtgraphnet6
{
	/// <summary>
    ///  RTAlarm Class - Defines red-line alarms.
   /// </summary>
   /// <example>
   /// To demonstrate how to add an alarm to the RecordData demo.
   /// <code language="csharp">
   /// RTAlarm alarm1 = new RTAlarm(temperatureRecord, RTAlarm.LOW_VALUE_ALARM, 65.0, "Normal", "Temp < 65");   
   /// alarmManager.AddEventAlarm(alarm1);
   /// alarm1.HysteresisValue = 2.0;
   /// alarm1.AlarmSymbolColor = Color.LightSteelBlue;
   /// </code>
   /// Note that this code line:
   /// <code language="csharp"> alarmManager.AddEventAlarm(alarm1);</code>
   /// could have been replaced by: 
   /// <code language="csharp"> alarmManager.AddEventAlarmList(new List&lt;RTAlarm&gt;() { alarm1 });</code>
   /// </example>

	public class RTAlarm : ChartObj
	{
       /// <summary> Alarm type of a low alarm, which trips at or below its limit.</summary>
       public const int LOW_VALUE_ALARM = 1;
       /// <summary> Alarm type of a high alarm, which trips at or above its limit.</summary>
       public const int HIGH_VALUE_ALARM = 2;
       /// <summary> ChartObjType of an RTAlarm.</summary>
       private const int RTALARM = 5020;
       /// <summary> The type of alarm. Property <see cref="AlarmType"/>.</summary>
       internal int alarmType;
        /// <summary> The threshold value of the alarm. Property <see cref="AlarmLimitValue"/>.</summary>
        internal double alarmLimitValue;
        /// <summary> Deviation base value of the alarm.</summary>
        internal double alarmDeviationBaseValue;
      /// <summary> Property - value that the process variable must exceed to prevent an alarm from going to a normal (non-alarm) state, if the process variable is already in an alarm state.
      /// (Will prevent the alarm from "chattering" back and forth between an alarm and non-alarm state if input signal has noise).
      /// </summary>
      internal double hysteresisValue;
        /// <summary> true if the alarm is in the red-line, or alarm condition, false if the alarm is not in the red-line condition.</summary>
        internal bool alarmState = false;
        /// <summary>false if the alarm was not an alarm type at the previous time, or true if the alarm was in the <see cref="AlarmType"/> alarm condition at the previous time.</summary>
        internal bool prevAlarmState = false;
        /// <summary> The RTProcessVar object that provides the value that the alarm is monitoring.
        /// </summary>
        internal RTProcessVar processVar = null;
        
        /// <summary> Makes a copy of the object and returns the copy of the object. </summary>
        public override object Clone()
        {
            // Uses the default constructor and then copies, so the clone shares the source's
            // process variable rather than copying it.
            RTAlarm rtalarmnew = new RTAlarm();
            rtalarmnew.Copy(this);
            return (object)rtalarmnew;
        }

        public override int ErrorCheck(int nerror)
        {
            // Checks only run while no earlier error has been recorded. A missing process variable
            // sets code 2000.
            if (nerror == 0)
            {
                if (processVar == null)
                    nerror = 2000;
            }
            // The local code is passed on to the base check, which decides what to report.
            return base.ErrorCheck(nerror);
        }

        private void InitDefaults()
        {
            ChartObjType = RTALARM;
        }
        /// <summary> Makes a copy of an RTAlarm, <paramref name="source"/> is the original RTAlarm object. </summary>
        public void Copy(RTAlarm source)
        {
            if (source != null)
            {
                // Both the current alarm state and its settings are copied. prevAlarmState is not
                // copied and starts false.
                base.Copy((ChartObj)source);
                alarmType = source.alarmType;
                alarmLimitValue = source.alarmLimitValue;
                alarmDeviationBaseValue = source.alarmDeviationBaseValue;
                hysteresisValue = source.hysteresisValue;
                alarmState = source.alarmState;
                alarmEnable = source.alarmEnable;
                alarmDisplay = source.alarmDisplay;
                alarmSymbolColor = source.alarmSymbolColor;
                alarmTextColor = source.alarmTextColor;
                normalMessage = source.normalMessage;
                alarmMessage = source.alarmMessage;
                ackAlarmMessage = source.ackAlarmMessage;
                // The process variable is shared by reference. A null source leaves this object's
                // existing process variable unchanged.
                if (source.processVar != null)
                    processVar = source.processVar;
            }
        }

        /// <summary> TRUE, if the alarm is enabled.
        /// <br />See <see cref="AlarmEnable"/> property. </summary>
        internal bool alarmEnable = true;
        /// <summary> See <see cref="AlarmDisplay"/> object property. </summary>
        internal bool alarmDisplay = true;
        /// <summary> See <see cref="AlarmSymbolColor"/> object property. </summary>
        internal Color alarmSymbolColor = Color.Green;
        /// <summary> See <see cref="AlarmTextColor"/> object property. </summary>
        internal Color alarmTextColor = Color.Black;
        /// <summary> See <see cref="NormalMessage"/> object property. </summary>
        internal String normalMessage = "";
        /// <summary> See <see cref="AlarmMessage"/> object property. </summary>
        internal String alarmMessage = "";
        /// <summary> See <see cref="AckAlarmMessage"/> object property. </summary>
        internal String ackAlarmMessage = "";
        /// <summary> Basic constructor for RTAlarm object</summary>
        public RTAlarm()
        {
            InitDefaults();
        }
        /// <summary> RTAlarm constructor for RTAlarm object. 
        /// <paramref name="processvar"/> is the process variable being monitored by this alarm.
        /// <paramref name="alarmtype"/> is the type of alarm <br />
        /// <list type="bullet">
        /// <item><description><see cref="LOW_VALUE_ALARM"/> alarm goes red when process variable goes below a threshold value. </description></item>
        /// <item><description><see cref="HIGH_VALUE_ALARM"/> - red-line alarm going above a threshold. </description></item>
        /// </list>
        /// </summary>
        public RTAlarm(RTProcessVar processvar, int alarmtype)
        {
            InitDefaults();
            processVar = processvar;
            alarmType = alarmtype;
        }
        /// <summary> RTAlarm constructor for RTAlarm object, without a process variable. 
        /// <paramref name="alarmtype"/> is the type of alarm, <see cref="LOW_VALUE_ALARM"/> or <see cref="HIGH_VALUE_ALARM"/>.
        /// <paramref name="alarmlimitvalue"/> is the threshold value of the alarm.
        /// </summary>
        public RTAlarm(int alarmtype, double alarmlimitvalue)
        {
            // Without a process variable, the parameterless GetAlarm never evaluates anything.
            // Values have to come in through GetAlarm(double) or CheckAlarm.
            InitDefaults();
            alarmType = alarmtype;
            alarmLimitValue = alarmlimitvalue;
        }
        /// <summary> RTAlarm constructor for RTAlarm object. 
        /// <paramref name="processvar"/> is the process variable being monitored by this alarm.
        /// <paramref name="alarmtype"/> is the type of alarm <br />
        /// <list type="bullet">
        /// <item><description><see cref="LOW_VALUE_ALARM"/> - Low red-line alarm - process variable must go above the <paramref name="alarmlimitvalue"/> value, plus the <see cref="HysteresisValue"/> value, to exit the alarms state.</description> </item>
        /// <item><description><see cref="HIGH_VALUE_ALARM"/> - High red-line alarm - process variable must go below the <paramref name="alarmlimitvalue"/> value, less the <see cref="HysteresisValue"/> value, to exit the alarms state.</description> </item>
        /// </list>
        /// </summary>
        public RTAlarm(RTProcessVar processvar, int alarmtype, double alarmlimitvalue)
        {
            InitDefaults();
            processVar = processvar;
            alarmType = alarmtype;
            alarmLimitValue = alarmlimitvalue;
        }
        /// <summary> RTAlarm constructor for RTAlarm object. 
        /// <paramref name="processvar"/> is the process variable being monitored by this alarm.
        /// <paramref name="alarmtype"/> is the type of alarm <br />
        /// <list type="bullet">
        /// <item><description><see cref="LOW_VALUE_ALARM"/> - Low red-line alarm - process variable must go above the <paramref name="alarmlimitvalue"/> value, plus the <see cref="HysteresisValue"/> value, to exit the alarms state.</description> </item>
        /// <item><description><see cref="HIGH_VALUE_ALARM"/> - High red-line alarm - process variable must go below the <paramref name="alarmlimitvalue"/> value, less the <see cref="HysteresisValue"/> value, to exit the alarms state.</description> </item>
        /// </list>
        /// <paramref name="normalmessage"/> is a message displayed when the alarm is NOT in an alarm condition. 
        /// <paramref name="alarmmessage"/> is a message displayed when the alarm IS in an alarm condition. 
        /// </summary>
        public RTAlarm(RTProcessVar processvar, int alarmtype, double alarmlimitvalue, String normalmessage, String alarmmessage)
        {
            InitDefaults();
            processVar = processvar;
            alarmType = alarmtype;
            alarmLimitValue = alarmlimitvalue;
            normalMessage = normalmessage;
            alarmMessage = alarmmessage;
        }
        /// <summary> RTAlarm constructor for RTAlarm object. 
        /// <paramref name="processvar"/> is the process variable being monitored by this alarm.
        /// <paramref name="alarmtype"/> is the type of alarm <br />
        /// <list type="bullet">
        /// <item><description><see cref="LOW_VALUE_ALARM"/> - Low red-line alarm - process variable must go above the <paramref name="alarmlimitvalue"/> value, plus the <see cref="HysteresisValue"/> value, to exit the alarms state.</description> </item>
        /// <item><description><see cref="HIGH_VALUE_ALARM"/> - High red-line alarm - process variable must go below the <paramref name="alarmlimitvalue"/> value, less the <see cref="HysteresisValue"/> value, to exit the alarms state.</description> </item>
        /// </list>
        /// <paramref name="normalmessage"/> is a message displayed when the alarm is NOT in an alarm condition. 
        /// <paramref name="alarmmessage"/> is a message displayed when the alarm IS in an alarm condition. 
        /// <paramref name="hysteresisvalue"/> is a hysterisis value preventing the alarm from "chattering" back and forth between a state of alarm vs. no-alarm. 
        /// </summary>
        public RTAlarm(RTProcessVar processvar, int alarmtype, double alarmlimitvalue, String normalmessage, String alarmmessage, double hysteresisvalue)
        {
            InitDefaults();
            processVar = processvar;
            alarmType = alarmtype;
            alarmLimitValue = alarmlimitvalue;
            normalMessage = normalmessage;
            alarmMessage = alarmmessage;
            hysteresisValue = hysteresisvalue;
        }
        /// <summary> Checks the <see cref="AlarmType"/> alarm against the <paramref name="newvalue"/> and sets the alarm condition.</summary>
        public bool CheckAlarm(double newvalue)
        {
            bool newAlarm = false;
            // NaN and other invalid samples return false without touching either state, so one bad
            // sample reports no alarm but does not clear a latched alarm.
            if (!ChartSupport.BGoodValue(newvalue))
                return (newAlarm);
            switch (alarmType)
            {
                // A low alarm enters at value <= limit and exits only at value > limit +
                // hysteresis. For example, with limit 65 and hysteresis 2, it trips at 65 and
                // clears above 67.
                case LOW_VALUE_ALARM:
                    if (alarmState == false)
                    {
                        if (newvalue <= alarmLimitValue)
                            newAlarm = true;
                        else
                            newAlarm = false;
                    }
                    else
                    {
                        if (newvalue > (alarmLimitValue + hysteresisValue))
                            newAlarm = false;
                        else
                            newAlarm = true;
                    }
                    break;
                // A high alarm enters at value >= limit and exits only at value < limit -
                // hysteresis. For example, with limit 100 and hysteresis 5, it trips at 100 and
                // clears below 95.
                case HIGH_VALUE_ALARM:
                    if (alarmState == false)
                    {
                        if (newvalue >= alarmLimitValue)
                            newAlarm = true;
                        else
                            newAlarm = false;
                    }
                    else
                    {
                        // A negative hysteresis narrows the band instead of widening it, because
                        // no sign check is made.
                        if (newvalue < (alarmLimitValue - hysteresisValue))
                            newAlarm = false;
                        else
                            newAlarm = true;
                    }
                    break;
                // An unknown alarm type leaves newAlarm false, so the state below is cleared on
                // every call.
                default:
                    break;
            }
            // The previous state is stored before overwriting, so callers can compare the two
            // states to find a transition.
            prevAlarmState = alarmState;
            alarmState = newAlarm;
            return (newAlarm);
        }
        /// <summary> Property - Message displayed when the alarm IS in an alarm condition. </summary>
        public String AlarmMessage
        {
            get
            {
                return (alarmMessage);
            }
            set
            {
                alarmMessage = value;
            }
        }
        /// <summary> Property - Message displayed when the alarm is NOT in an alarm condition. </summary>
        public String NormalMessage
        {
            get
            {
                return (normalMessage);
            }
            set
            {
                normalMessage = value;
            }
        }
        /// <summary> Property - Message displayed when the alarm IS in an alarm condition, and the alarm has been acknowledged by the user. </summary>
        public String AckAlarmMessage
        {
            get
            {
                return (ackAlarmMessage);
            }
            set
            {
                ackAlarmMessage = value;
            }
        }

        /// <summary> Returns TRUE if the alarm is in an alarm condition that needs to be acted on by the operator (alarm condition without an acknowledge), FALSE if there no alarm.
        /// <br />Called internally by RTAlarmManager.  
        /// </summary>
        public bool GetAlarm()
        {
            bool valueExceeded = false;
            // A disabled alarm, or one with no process variable, returns false without touching
            // alarmState, so AlarmState may still show an older alarm.
            if (alarmEnable && (processVar != null))
                valueExceeded = CheckAlarm(processVar.CurrentValue);
            return (valueExceeded);
        }

        /// <summary> Returns TRUE if the alarm is in an alarm condition that needs to be acted on by the operator (alarm condition without an acknowledge), FALSE if there no alarm.
        /// <paramref name="newvalue"/> - double value of the variable being tested for alarm conditions.
        /// <br />Called internally by RTAlarmManager.  
        /// </summary>
        public bool GetAlarm(double newvalue)
        {
            bool valueExceeded = false;
            // When disabled, the state from the last evaluation is kept and not refreshed.
            if (alarmEnable)
                valueExceeded = CheckAlarm(newvalue);
            return (valueExceeded);
        }
        /// <summary> Property - The <see cref="AlarmType"/> of alarm. 
        /// <br />The value can be: <see cref="LOW_VALUE_ALARM"/> or <see cref="HIGH_VALUE_ALARM"/>.
        /// </summary>
        public int AlarmType
        {
            get
            {
                return (alarmType);
            }
            set
            {
                alarmType = value;
            }
        }
        /// <summary> Property - The <see cref="AlarmLimitValue"/> value used in alarm comparisons.
        /// <br />See <see cref="RTAlarm"/>-<see cref="ProcessVar"/> property.
        /// </summary>
        public double AlarmLimitValue
        {
            get
            {
                return (alarmLimitValue);
            }
            set
            {
                alarmLimitValue = value;
            }
        }
        /// <summary> Property - The <see cref="HysteresisValue"/> value used in alarm comparisons.
        /// <br />Value to prevent alarm from chattering on and off if the input is at the alarm threshold value.
        /// <br />See <see cref="RTAlarm"/>-<see cref="ProcessVar"/> property.
        /// </summary>
        public double HysteresisValue
        {
            get
            {
                return (hysteresisValue);
            }
            set
            {
                hysteresisValue = value;
            }
        }

        /// <summary> Property - The <see cref="AlarmSymbolColor"/> value.
        /// <br />Color for the alarm marker.
        /// <br />See <see cref="RTAlarm"/>-<see cref="ProcessVar"/> property.
        /// </summary>
        public Color AlarmSymbolColor
        {
            get
            {
                return (alarmSymbolColor);
            }
            set
            {

                alarmSymbolColor = value;
            }
        }

        /// <summary> Property -  The process variable object that represents the real-time data whose value is used to check if the alarm condition exists.
        /// <br />This property needs to be set, with an RTProcessVar object for alarm comparisons to be valid.
        /// </summary>
        public RTProcessVar ProcessVar
        {
            get
            {
                return (processVar);
            }
            set
            {
                processVar = value;
            }
        }
        /// <summary> Property - The <see cref="AlarmTextColor"/> value.
        /// <br />Color for the alarm text.
        /// <br />See <see cref="RTAlarm"/>-<see cref="ProcessVar"/> property.
        /// </summary>
        public Color AlarmTextColor
        {
            get
            {
                return (alarmTextColor);
            }
            set
            {
                alarmTextColor = value;
            }
        }
        /// <summary> Property - true to Enable <see cref="AlarmEnable"/> value used in alarm comparisons.
        /// <br />See <see cref="RTAlarm"/>-<see cref="ProcessVar"/> property.
        /// </summary>
        public bool AlarmEnable
        {
            get
            {
                return (alarmEnable);
            }
            set
            {
                alarmEnable = value;
            }
        }
        /// <summary> Property - true to enable <see cref="AlarmDisplay"/> of the alarm.
        /// <br />See <see cref="RTAlarm"/>-<see cref="ProcessVar"/> property.
        /// </summary>
        public bool AlarmDisplay
        {
            get
            {
                return (alarmDisplay);
            }
            set
            {
                alarmDisplay = value;
            }
        }
        /// <summary> Property - true if the value is in alarm.</summary>
        public bool AlarmState
        {
            get
            {
                return (alarmState);
            }
        }

        /// <summary> Property - true if the value was in alarm at the previous <see cref="AlarmState"/> value.</summary>
        public bool PrevAlarmState
        {
            get
            {
                return (prevAlarmState);
            }
        }
    }

    /// <summary>
    /// Carries an alarm, its process variable and its channel to event handlers. The references are
    /// shared, not copied.
    /// </summary>
    public class RTAlarmEventArgs : EventArgs
    {
        internal RTAlarm eventAlarm;
        internal RTProcessVar processVar;
        /// <summary>The alarm channel in the <see cref="RTAlarmManager">RTAlarm Manager</see> alarm list that is associated with the alarm. </summary>
        internal int alarmChannel = -1;
        private void InitDefaults()
        {
        }

        /// <summary> DoErrorCheck - Error check for events and object counter. </summary>
        public int ErrorCheck(int nerror)
        {
            // Returns 0 whatever it finds. Code 2020 goes only into the local parameter and is
            // never passed back to the caller.
            int rvalue = 0;

            if (nerror == 0)
            {
                if (eventAlarm == null)
                {
                    nerror = 2020;
                    return (rvalue);
                }
                if (processVar == null)
                {
                    nerror = 2020;
                    return (rvalue);
                }
                if (alarmChannel < 0)
                    nerror = 2020;
            }
            return (rvalue);
        }

        /// <summary>Make a copy of the object <paramref name="source"/> 
        /// </summary>
        public void Copy(RTAlarmEventArgs source)
        {
            if (source != null)
            {
                // The copy is shallow, so both instances refer to the same alarm and process
                // variable.
                eventAlarm = source.eventAlarm;
                processVar = source.processVar;
                alarmChannel = source.alarmChannel;
            }
        }

        /// <summary>RTAlarmEventArgs constructor. </summary>
        public RTAlarmEventArgs()
        {
        }
        /// <summary>RTAlarmEventArgs constructor. 
        /// <paramref name="pv"/> RTProcessVar to assign to the alarm
        /// <paramref name="alarm"/> RTAlarm to assign to the alarm
        /// <paramref name="channel"/> One channel of process variable contained in the RTProcessVar object. 
        /// <br />This integer value must be in the range 0 to the value of the <see cref="RTProcessVar.NumYVariables"/> - 1.
        /// </summary>
        public RTAlarmEventArgs(RTProcessVar pv, RTAlarm alarm, int channel)
        {
            eventAlarm = alarm;
            processVar = pv;
            alarmChannel = channel;
        }
        /// <summary> 
        /// The <see cref="RTProcessVar">RTProcessVar</see> object. 
        /// </summary>
        public RTProcessVar ProcessVar
        {
            get
            {
                return (processVar);
            }
            set
            {
                processVar = value;
            }
        }
        /// <summary> 
        /// The <see cref="RTAlarm">RTAlarm</see> object. 
        /// </summary>
        public RTAlarm EventAlarm
        {
            get
            {
                return (eventAlarm);
            }
            set
            {
                eventAlarm = value;
            }
        }

        /// <summary>
        /// The alarm channel in the RTAlarm Manager alarm list that is associated with the alarm. 
        /// <br />See <see cref="RTAlarmManager">RTAlarm Manager</see> and <see cref="RTAlarm"/>.
        /// </summary>
        public int AlarmChannel
        {
            get
            {
                return (alarmChannel);
            }
            set
            {
                alarmChannel = value;
            }
        }

    }
}
