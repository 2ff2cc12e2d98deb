using System;
using Brimeto.Ssi.Interfaces.Scanner;

namespace Brimeto.Ssi.DriverCommon.Interfaces.Scanner
{
    /// <summary>
    /// Value implementation of <see cref="IManagementExternalStorage"/>.
    /// </summary>
    public class ManagementExternalStorage : IManagementExternalStorage
    {
        private string _scanFileFolder;
        private ScanLimit _scanLimit;

        /// <summary>
        /// Creates the management.
        /// </summary>
        /// <param name="scanFileFolder">The folder the file is written to; empty for no file.</param>
        /// <param name="scanLimit">The distance limits of the points written.</param>
        public ManagementExternalStorage(string scanFileFolder, ScanLimit scanLimit)
        {
            ScanFileFolder = scanFileFolder;
            ScanLimit = scanLimit;
        }

        /// <inheritdoc />
        public ScanManageType ScanManageType
        {
            get { return ScanManageType.ExternalStorageManager; }
        }

        /// <inheritdoc />
        /// <exception cref="ArgumentNullException">(set) The value is null.</exception>
        public string ScanFileFolder
        {
            get { return _scanFileFolder; }
            set { _scanFileFolder = value ?? throw new ArgumentNullException(nameof(value)); }
        }

        /// <inheritdoc />
        /// <exception cref="ArgumentNullException">(set) The value is null.</exception>
        public ScanLimit ScanLimit
        {
            get { return _scanLimit; }
            set { _scanLimit = value ?? throw new ArgumentNullException(nameof(value)); }
        }
    }
}
