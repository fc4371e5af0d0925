namespace NMS_PCBANKS_Explorer
{
    /// <summary>
    /// Each value is the index of its tick-box image in StateImageList (0 is the blank "none"), so
    /// a node's StateImageIndex carries its state.
    /// </summary>
    public enum CheckBoxState
    {
        Unchecked = 1,
        Checked = 2,
        Indeterminate = 3
    }
}
