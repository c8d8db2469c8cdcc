using System;
using System.Linq;

using MathNet.Numerics.LinearAlgebra;

namespace AutoStat
{
    /// <summary>
    /// Forecasts with the model the user picks instead of the best one, with the VAR lag and the
    /// deterministic terms the user sets.
    /// </summary>
    public partial class frmManualSelectArima : frmAutoSelect
    {
        public frmManualSelectArima()
        {
            InitializeComponent();

            for (int model = 1; model <= 4; model++)
            {
                cmbModel.Items.Add(Globals.Ribbons.AutoStatRibbon.ModelName(model));
            }
            cmbModel.SelectedIndex = 0;

            // The lag as Define Variables set it; a single series without explanatory variables
            // has none, and shows the least lag.
            nudLag.Value = Math.Max(nudLag.Minimum, Globals.ThisAddIn.mVARLag);
            // The terms are stored in lower case, as the models take them.
            cmbType.SelectedIndex = cmbType.FindStringExact(Globals.ThisAddIn.mForecastType);
        }

        /// <summary>
        /// Stores the lag and the terms, forecasts the explanatory variables with the chosen model
        /// as the automatic selection does, and writes that model's results.
        /// </summary>
        protected override void RunModel()
        {
            Globals.ThisAddIn.mVARLag = (int)nudLag.Value;
            Globals.ThisAddIn.mForecastType = cmbType.Text.ToLower();

            int model = cmbModel.SelectedIndex + 1;
            Globals.ThisAddIn.mMtInputExogFcast = Globals.ThisAddIn.ForecastExogVariables(Globals.ThisAddIn.mMtInputExog, Globals.ThisAddIn.mForecastHorizon, model);

            AutoStatRibbon ribbon = Globals.Ribbons.AutoStatRibbon;
            Matrix<double> forecast;
            string[] strOutType;
            switch (model)
            {
                case 1:
                    // VAR with several forecast variables or explanatory ones, else ARIMA, by the
                    // ribbon's own rule.
                    if (Globals.ThisAddIn.mDependentVariables.Contains(',') || (!Globals.ThisAddIn.mDependentVariables.Contains(',') && Globals.ThisAddIn.mHasExog))
                    {
                        ribbon.outputVARModelResults(Globals.ThisAddIn.mOutputSheet, out forecast, out strOutType, out currowpos);
                    }
                    else
                    {
                        ribbon.outputARIMAModelResults(Globals.ThisAddIn.mOutputSheet, out forecast, out strOutType, out currowpos);
                    }
                    break;
                case 2:
                    ribbon.outputBPNNResults(Globals.ThisAddIn.mOutputSheet, out forecast, out strOutType, out currowpos);
                    break;
                case 3:
                    ribbon.outputSVRResults(Globals.ThisAddIn.mOutputSheet, out forecast, out strOutType, out currowpos);
                    break;
                case 4:
                    ribbon.outputKNNResults(Globals.ThisAddIn.mOutputSheet, out forecast, out strOutType, out currowpos);
                    break;
            }
        }
    }
}
