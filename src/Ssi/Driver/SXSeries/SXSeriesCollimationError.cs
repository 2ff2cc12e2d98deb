/*
 * Plain struct pairing horizontal and vertical collimation error values, both zero by default.
 */
namespace Brimeto.Ssi.Driver.SXSeries
{
    struct SXSeriesCollimationError
    {
        public double Ha;
        public double Va;
    }
}
