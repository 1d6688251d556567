/*
 * Settings for the sync: the company file and company name, the setup wizard flag, the sync
 * interval and auto-sync switches, the paging size, the last sync times and the saved account
 * links. The base type is AppSettings of this same class.
 */
using System;
using System.Collections.Generic;

namespace SelteTia
{
    public class MdlSettings : AppSettings<MdlSettings>
    {
        string _QuickBooksFile;
        string _QBCompanyName;
        bool _QBSetupWizard;
        int _SyncTimeInterval;
        bool _AutoSyncNames;
        /// <summary>
        /// The property keeps the field's spelling, AutuSyncChecks, so any code that reads or
        /// writes it must use that name.
        /// </summary>
        bool _AutuSyncChecks;
        bool _AutoSyncDeposit;
        bool _QBTransactionCombinePayee;
        /// <summary>
        /// PageSize starts at 50 unless something else sets it.
        /// </summary>
        int _PageSize = 50;
        /// <summary>
        /// Both sync times start at DateTime.MinValue until they are set.
        /// </summary>
        DateTime _LastCheckSync;
        DateTime _LastNameSync;
        /// <summary>
        /// AccountLinks starts as an empty list, so a reader of a fresh instance never sees null
        /// from the getter; the setter can still replace it with null.
        /// </summary>
        List<MdlAccount> _AccountLinks = new List<MdlAccount>();
        public string QuickBooksFile { get => _QuickBooksFile; set => _QuickBooksFile = value; }
        public string QBCompanyName { get => _QBCompanyName; set => _QBCompanyName = value; }
        public bool QBSetupWizard { get => _QBSetupWizard; set => _QBSetupWizard = value; }
        public int SyncTimeInterval { get => _SyncTimeInterval; set => _SyncTimeInterval = value; }
        public bool AutoSyncNames { get => _AutoSyncNames; set => _AutoSyncNames = value; }
        public bool AutuSyncChecks { get => _AutuSyncChecks; set => _AutuSyncChecks = value; }
        public bool AutoSyncDeposit { get => _AutoSyncDeposit; set => _AutoSyncDeposit = value; }
        public bool QBTransactionCombinePayee { get => _QBTransactionCombinePayee; set => _QBTransactionCombinePayee = value; }
        public int PageSize { get => _PageSize; set => _PageSize = value; }
        public DateTime LastCheckSync { get => _LastCheckSync; set => _LastCheckSync = value; }
        public DateTime LastNameSync { get => _LastNameSync; set => _LastNameSync = value; }
        public List<MdlAccount> AccountLinks { get => _AccountLinks; set => _AccountLinks = value; }
    }
}
