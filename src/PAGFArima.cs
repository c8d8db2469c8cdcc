namespace AutoStat
{
    /// <summary>
    /// The forecasting models, numbered as ThisAddIn.ForecastExogVariables knows them.
    /// </summary>
    public enum PAGFArima
    {
        arima = 1,
        ann = 2,
        svr = 3,
        knn = 4
    }
}
