using Microsoft.VisualBasic.Devices;

namespace NMS_PCBANKS_Explorer.My
{
    /// <summary>
    /// The VB "My" object the form was written against: its screen, current directory and text
    /// file readers and writers come from Visual Basic's own Computer.
    /// </summary>
    internal static class MyProject
    {
        internal static Computer Computer { get; } = new Computer();
    }
}
