namespace SyncroKnightApp.Utilities.Managers.Transfer
{
    using System.IO;
    using System.Text.RegularExpressions;
    using SyncroKnightApp.Utilities.DataSets;

    /// <summary>
    /// Copies (or, after setTempMoveMode, moves) each file into the destination at its path
    /// relative to the source folder, e.g. "E:\DCIM\a.jpg" from "E:\" to "&lt;To&gt;\DCIM\a.jpg",
    /// with the plan's file-name prefix. It works as the backup manager does apart from where
    /// the copies go.
    /// </summary>
    public class TransferManagerSync : TransferManagerBackup
    {
        public TransferManagerSync(SyncroKnightDS.SyncroKnightDataRow planRow) : base(planRow)
        {
        }

        protected override string getConvertedFullName(FileInfo foundFile)
        {
            string fullName = Path.Combine(diSYNCTo.FullName, getConvertedDriveNamePath(diSYNCFrom, foundFile));
            getConvertedFullNamePrpended(ref fullName);
            return fullName;
        }

        protected override string getRevertedConvertedFullName(string foundFile)
        {
            string relative = Regex.Replace(foundFile, "^" + Regex.Escape(diSYNCTo.FullName), "");
            return Path.Combine(diSYNCFrom.FullName, relative.TrimStart(Path.DirectorySeparatorChar, Path.AltDirectorySeparatorChar));
        }
    }
}
