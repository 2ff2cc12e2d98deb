using System;
using Brimeto.Ssi.DriverCommon.Interfaces;

namespace Brimeto.Ssi.Driver.SXSeries
{
    /// <summary>
    /// Identity reported for this driver. UniqueId must stay stable, or saved references to the
    /// driver no longer resolve.
    /// </summary>
    internal class DriverMetadata : IDriverInformation
    {
        public Guid UniqueId =>
            new Guid("3E1DE8DF-79BC-4a77-A03E-E6EB705DF67E");

        public string DisplayName =>
            "Brimeto SX-Series Driver";

        public string Version => "2023.1.26696.79";

        public string Copyright => "Copyright (c) 2023, Brimeto Inc.";

        public string LicenseName => "BrimetoSXSeries";
    }
}
