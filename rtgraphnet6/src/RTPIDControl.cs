/*
 * Discrete PID controller that turns a measured value and a setpoint into a control output once
 * per sample. The caller's proportional, integral and derivative constants and sample period are
 * converted into working gains kp, ki and kd by SetPIDParameters or
 * UpdatePIDIntermediateParameters. The formula used depends on pidtype: 0 selects the position
 * form and any other value the velocity form. RTCalcPID then sends each sample to RTCalcPosPID or
 * RTCalcVelPID. Both share the error history, the input filter state and the last output, all held
 * in fields. Whenever the gains are recomputed, RTAdjustForBumplessError rewrites the integral sum
 * so that the gain terms, evaluated on the current errors, reproduce the last output.
 */
using System;
using com.ixnerel.chart2dnet6;

namespace com.ixnerel.rtgraphnet6
{
    public class RTPIDControl : ChartObj
    {
        private const int PIDControlObjectType = 5450;

        /// <summary>
        /// olderror is the error from the previous sample and newerror the error from the latest
        /// one; both move forward at the start of each calculation.
        /// </summary>
        internal double olderror;
        internal double newerror;
        /// <summary>
        /// Progressively older errors: in the position form e1 is the previous error, e2 the one
        /// before it and e3 the one before that; the velocity form only shifts e1 and e2.
        /// </summary>
        internal double e1;
        internal double e2;
        internal double e3;
        /// <summary>
        /// Running error sum for the position form's integral term; it is committed only when the
        /// output stays inside the range clamps.
        /// </summary>
        internal double sumerror;
        /// <summary>
        /// Bias added to every position-form result; it also seeds lastpidvalue when parameters are
        /// set.
        /// </summary>
        internal double steadystate;
        internal double setpoint;
        internal double samplePeriod = 1.0;
        internal double proportionalConstant = 1.0;
        /// <summary>
        /// Raw constants as given by the caller; kp, ki and kd below are derived from them together
        /// with samplePeriod.
        /// </summary>
        internal double integralConstant;
        internal double derivativeConstant;
        /// <summary>
        /// Working gains; the defaults make a pure proportional controller with gain 1 until
        /// parameters are set.
        /// </summary>
        internal double kp = 1.0;
        internal double ki;
        internal double kd;
        /// <summary>
        /// highclamp and lowclamp bound the output, while rateclamp bounds its change per unit
        /// time.
        /// </summary>
        internal double highclamp = 1e6;
        internal double lowclamp = -1e6;
        internal double rateclamp = 1e7;
        /// <summary>
        /// Weight of the previous filtered measurement in a first-order input filter; 0 leaves the
        /// input unfiltered.
        /// </summary>
        internal double mvfilter;
        /// <summary>
        /// lastmv is the filtered measurement from the last sample; lastpidvalue is the last output
        /// and is the base of the position-form rate limit.
        /// </summary>
        internal double lastmv;
        internal double lastpidvalue;
        /// <summary>
        /// 0 selects the position form; any other value selects the velocity form.
        /// </summary>
        internal int pidtype;

        /// <summary>
        /// Builds a default instance and then transfers the fields declared in this class through
        /// Copy.
        /// </summary>
        public override object Clone()         
        {
            RTPIDControl cs = new RTPIDControl();
            cs.Copy(this);
            return cs;
        }

        public override int ErrorCheck(int nerror)
        {
            return base.ErrorCheck(nerror);
        }

        /// <summary>
        /// Copies every PID field, including the live error history and integral sum, so the copy
        /// continues the same loop; a null source leaves this object unchanged.
        /// </summary>
        public void Copy(RTPIDControl source)
        {
            if (source != null)
            {
                this.olderror = source.olderror;
                this.newerror = source.newerror;
                this.e1 = source.e1;
                this.e2 = source.e2;
                this.e3 = source.e3;
                this.sumerror = source.sumerror;
                this.steadystate = source.steadystate;
                this.setpoint = source.setpoint;
                this.samplePeriod = source.samplePeriod;
                this.proportionalConstant = source.proportionalConstant;
                this.integralConstant = source.integralConstant;
                this.derivativeConstant = source.derivativeConstant;
                this.kp = source.kp;
                this.ki = source.ki;
                this.kd = source.kd;
                this.highclamp = source.highclamp;
                this.lowclamp = source.lowclamp;
                this.rateclamp = source.rateclamp;
                this.mvfilter = source.mvfilter;
                this.lastmv = source.lastmv;
                this.lastpidvalue = source.lastpidvalue;
                this.pidtype = source.pidtype;
            }
        }

        private void InitDefaults()
        {
            ChartObjType = PIDControlObjectType;
        }

        /// <summary>
        /// Leaves the field defaults in place: position form, kp 1, ki and kd 0, and no filtering.
        /// </summary>
        public RTPIDControl()
        {
            InitDefaults();
        }

        /// <summary>
        /// Always selects the position form (type 0). The bumpless step run inside SetPIDParameters
        /// leaves sumerror at 0 here, because the error history is zero and the last output is
        /// seeded with the steady state.
        /// </summary>
        public RTPIDControl(double setpnt, double steadstat, double prop, double integ,double deriv,  double lowclmp, double highclmp, double rateclmp, double sampleper, double filterconst)
        {
            SetPIDParameters(
                0,
                setpnt,
                steadstat,
                prop,
                integ, 
                deriv,
                lowclmp,
                highclmp,
                rateclmp,
                sampleper,
                filterconst
                            );
        }

        /// <summary>
        /// Same as the full constructor, but the clamps reuse the field defaults of -1e6, 1e6 and
        /// 1e7, which the field initializers set before this body runs.
        /// </summary>
        public RTPIDControl(double setpnt, double steadstat, double prop, double integ,double deriv,  double sampleper, double filterconst)
        {
            SetPIDParameters(
                0,
                setpnt,
                steadstat,
                prop,
                integ,
                deriv,
                lowclamp,
                highclamp,
                rateclamp,
                sampleper,
                filterconst
                            );
        }

        public double OldError
        {
            get
            {
                return olderror;
            }
            set
            {
                olderror = value;
            }
        }

        public double NewError
        {
            get
            {
                return newerror;
            }
            set
            {
                newerror = value;
            }
        }

        public double E1
        {
            get
            {
                return e1;
            }
            set
            {
                e1 = value;
            }
        }

        public double E2
        {
            get
            {
                return e2;
            }
            set
            {
                e2 = value;
            }
        }

        public double E3
        {
            get
            {
                return e3;
            }
            set
            {
                e3 = value;
            }
        }

        public double SumError
        {
            get
            {
                return sumerror;
            }
            set
            {
                sumerror = value;
            }
        }

        public double SteadyState
        {
            get
            {
                return steadystate;
            }
            set
            {
                steadystate = value;
            }
        }

        public double SetPoint
        {
            get
            {
                return setpoint;
            }
            set
            {
                setpoint = value;
            }
        }

        /// <summary>
        /// Each of the four raw-constant setters recomputes kp, ki and kd and re-solves the
        /// integral sum through the bumpless step; the clamp, filter and type setters do no
        /// recomputation.
        /// </summary>
        public double SamplePeriod
        {
            get
            {
                return samplePeriod;
            }
            set
            {
                samplePeriod = value;
                UpdatePIDIntermediateParameters(
                    proportionalConstant,
                    integralConstant,
                    derivativeConstant,
                    samplePeriod
                    );
            }
        }

        public double ProportionalConstant
        {
            get
            {
                return proportionalConstant;
            }
            set
            {
                proportionalConstant = value;
                UpdatePIDIntermediateParameters(
                    proportionalConstant,
                    integralConstant,
                    derivativeConstant,
                    samplePeriod
                    );
            }
        }

        public double IntegralConstant
        {
            get
            {
                return integralConstant;
            }
            set
            {
                integralConstant = value;
                UpdatePIDIntermediateParameters(
                    proportionalConstant,
                    integralConstant,
                    derivativeConstant,
                    samplePeriod
                    );
            }
        }

        public double DerivativeConstant
        {
            get
            {
                return derivativeConstant;
            }
            set
            {
                derivativeConstant = value;
                UpdatePIDIntermediateParameters(
                    proportionalConstant,
                    integralConstant,
                    derivativeConstant,
                    samplePeriod
                    );
            }
        }

        public double HighClamp
        {
            get
            {
                return highclamp;
            }
            set
            {
                highclamp = value;
            }
        }

        public double LowClamp
        {
            get
            {
                return lowclamp;
            }
            set
            {
                lowclamp = value;
            }
        }

        public double RateClamp
        {
            get
            {
                return rateclamp;
            }
            set
            {
                rateclamp = value;
            }
        }

        public double MvFilter
        {
            get
            {
                return mvfilter;
            }
            set
            {
                mvfilter = value;
            }
        }

        public double LastMv
        {
            get
            {
                return lastmv;
            }
            set
            {
                lastmv = value;
            }
        }

        public double LastPIDValue
        {
            get
            {
                return lastpidvalue;
            }
            set
            {
                lastpidvalue = value;
            }
        }

        /// <summary>
        /// Changing the type alone keeps the gains computed for the previous type, until a constant
        /// setter or UpdatePIDIntermediateParameters runs.
        /// </summary>
        public int PIDType
        {
            get
            {
                return pidtype;
            }
            set
            {
                pidtype = value;
            }
        }

        /// <summary>
        /// Clears the error history and integral sum but keeps lastpidvalue and lastmv, so the rate
        /// limit and input filter still start from the previous sample.
        /// </summary>
        public void RTResetErrorTerms()
        {
            e1 = 0.0;
            e2 = 0.0;
            e3 = 0.0;
            olderror = 0.0;
            newerror = 0.0;
            sumerror = 0.0;
        }

        /// <summary>
        /// Solves the position-form output equation for sumerror, so that kp·newerror + ki·sumerror
        /// + kd·td + steadystate equals lastpidvalue. Example: lastpidvalue 50, steadystate 10, kp
        /// 2, newerror 5, kd 0 and ki 0.5 give sumerror (50 − 10 − 10) / 0.5 = 60. With ki 0 the
        /// sum cannot be solved for and is left unchanged.
        /// </summary>
        private void RTAdjustForBumplessError()
        {
            double td = 0.0;
            // td is the same four-point difference of the newest and three older errors that the
            // position form uses; it is skipped when kd is 0 because it would be multiplied away.
            if (kd != 0.0)
                td = (newerror + 3.0 * (e1 - e2) - e3) / 6.0;
            else
                td = 0.0;
            if (ki != 0.0)
                sumerror = (lastpidvalue - kp * newerror - kd * td - steadystate) / ki;
        }

        /// <summary>
        /// Stores every parameter, seeds lastpidvalue with the steady state and clears lastmv, then
        /// derives the gains. The bumpless step runs last because it needs both the new gains and
        /// the seeded output.
        /// </summary>
        private void SetPIDParameters(
            int ptype, 
            double setpnt, 
            double steadstat, 
            double prop, 
            double integ, 
            double deriv,
            double lowclmp, 
            double highclmp, 
            double rateclmp, 
            double sampleper, 
            double filterconst)
        {
            pidtype = ptype;
            setpoint = setpnt;
            steadystate = steadstat;
            highclamp = highclmp;
            lowclamp = lowclmp;
            rateclamp = rateclmp;
            samplePeriod = sampleper;
            lastpidvalue = steadstat;
            lastmv = 0.0;
            mvfilter = filterconst;

            proportionalConstant = prop;
            integralConstant = integ;
            derivativeConstant = deriv;

            // PID
            if (pidtype == 0)
            {
                // Position form folds the sample period into the gains. Example: P 2, I 0.5, D
                // 0.1, T 0.1 give kp 2, ki 0.1 and kd 2. A samplePeriod of 0 makes the double
                // division yield infinity or NaN.
                kp = proportionalConstant;
                ki = proportionalConstant * samplePeriod * integralConstant;
                kd = proportionalConstant * derivativeConstant / samplePeriod;
            }
            // VELOCITY PID
            else
            {
                // Velocity form gives the coefficients of the current, previous and second
                // previous errors. With P 2, I 0.5, D 0.1 and T 0.1: kp = 2·(1 + 0.05 + 1) = 4.1,
                // ki = −2·(1 + 2) = −6, and kd = 2.
                kp = proportionalConstant * (1.0 + samplePeriod * integralConstant + derivativeConstant / samplePeriod);
                ki = -proportionalConstant * (1.0 + 2.0 * (derivativeConstant / samplePeriod));
                kd = proportionalConstant * derivativeConstant / samplePeriod;
            }
            RTAdjustForBumplessError();
        }

        /// <summary>
        /// Run-time entry for changing the constants under the current pidtype; recomputing the
        /// gains is followed by the bumpless step, so the integral sum matches the last output
        /// under the new gains.
        /// </summary>
        public void UpdatePIDIntermediateParameters(
            double prop, 
            double integ, 
            double deriv, 
            double sampleper)
        {
            proportionalConstant = prop;
            integralConstant = integ;
            derivativeConstant = deriv;
            samplePeriod = sampleper;

            // PID
            if (pidtype == 0)
            {
                kp = proportionalConstant;
                ki = proportionalConstant * samplePeriod * integralConstant;
                kd = proportionalConstant * derivativeConstant / samplePeriod;
            }
            // VELOCITY PID
            else
            {
                kp = proportionalConstant * (1.0 + samplePeriod * integralConstant + derivativeConstant / samplePeriod);
                ki = -proportionalConstant * (1.0 + 2.0 * (derivativeConstant / samplePeriod));
                kd = proportionalConstant * derivativeConstant / samplePeriod;
            }
            RTAdjustForBumplessError();
        }

        /// <summary>
        /// Position-form step: shifts the error history, filters the measurement, and sums the
        /// proportional, integral and derivative terms plus the bias. It then limits the result's
        /// rate and then its range.
        /// </summary>
        private double RTCalcPosPID(double currentval, double setpnt)
        {
            double te = 0.0;
            double trip = 0.0;

            // The history must shift before the new error is computed: the previous newerror
            // becomes olderror and e1, pushing e1 into e2 and e2 into e3.
            olderror = newerror;
            e3 = e2;
            e2 = e1;
            e1 = olderror;

            // Tentative integral that includes the previous error; it is written back only when
            // the output is not clamped, so the sum stops growing while the output is saturated.
            trip = sumerror + olderror;
            setpoint = setpnt;

            // First-order filter: with mvfilter 0.25, input 100 and lastmv 80, the filtered value
            // is 0.75·100 + 0.25·80 = 95.
            currentval = (1.0 - mvfilter) * currentval + mvfilter * lastmv;

            newerror = setpnt - currentval;

            double td = (newerror + 3.0 * (e1 - e2) - e3) / 6.0;

            te = kp * newerror + ki * trip + kd * td + steadystate;

            // Rate limit against the previous output: last 10, te 40 and T 0.1 give a slope of
            // 300; with rateclamp 100, te becomes 10 + 100·0.1 = 20.
            double tslope = (te - lastpidvalue) / samplePeriod;
            double tsign;

            if (tslope >= 0.0)
                tsign = 1.0;
            else
                tsign = -1.0;

            if (Math.Abs(tslope) > rateclamp)
                te = lastpidvalue + tsign * rateclamp * samplePeriod;

            // The range clamp runs after the rate limit, so the range limits win when both apply.
            if (te > highclamp)
                te = highclamp;
            else if (te < lowclamp)
                te = lowclamp;
            else
                sumerror = trip;

            // Storing the filtered value, rather than the raw input, makes the filter recursive
            // across samples.
            lastmv = currentval;
            lastpidvalue = te;

            return te;
        }

        /// <summary>
        /// Velocity-form step: te combines the current and two previous errors with the velocity
        /// gains, so a constant error e gives (kp + ki + kd)·e, which equals P·T·I·e. With the
        /// example gains and e 1 that is 4.1 − 6 + 2 = 0.1. No bias or integral sum enters, and te
        /// is not added to the previous output.
        /// </summary>
        private double RTCalcVelPID(double currentval, double setpnt)
        {
            double te = 0.0;

            // Only two past errors are used in this form; e1 takes the previous newerror before it
            // is overwritten.
            e2 = e1;
            e1 = newerror;

            currentval = (1.0 - mvfilter) * currentval + mvfilter * lastmv;
            setpoint = setpnt;

            newerror = setpnt - currentval;

            te = kp * newerror + ki * e1 + kd * e2;

            // Because te is the whole result, the rate limit caps |te| at rateclamp·samplePeriod,
            // and the range clamp then bounds te directly.
            double tslope = te / samplePeriod;
            double tsign;

            if (tslope >= 0.0)
                tsign = 1.0;
            else
                tsign = -1.0;

            if (Math.Abs(tslope) > rateclamp)
                te = tsign * rateclamp * samplePeriod;

            if (te > highclamp)
                te = highclamp;
            else if (te < lowclamp)
                te = lowclamp;

            lastmv = currentval;
            lastpidvalue = te;

            return te;
        }

        /// <summary>
        /// pidtype 0 selects the position form; every other value selects the velocity form.
        /// </summary>
        public double RTCalcPID(double currentval, double setpnt)
        {
            double tretval = 0.0;

            if (pidtype == 0)
                tretval = RTCalcPosPID(currentval, setpnt);
            else
                tretval = RTCalcVelPID(currentval, setpnt);
            return tretval;
        }
    }
}
