using System.Collections.Generic;

namespace SRDebugger.UI.Controls
{
    /// <summary>
    /// Callback for when PIN entry on the keypad control has finished.
    /// </summary>
    /// <param name="result">The entered digits.</param>
    /// <param name="didCancel">If the entry was cancelled.</param>
    public delegate void PinEntryControlCallback(IList<int> result, bool didCancel);
}
