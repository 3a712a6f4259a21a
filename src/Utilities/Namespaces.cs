// Namespaces imported by TransferLogViewer.cs (the GLOBALS alias and UI_Objects) that hold no types.
namespace SyncroKnightApp.Utilities.GLOBALS { }
namespace SyncroKnightApp.Utilities.UI_Objects { }
