namespace PrinoVo
{
    /// <summary>
    /// Windows message numbers that the wizard's WndProc reads.
    /// </summary>
    internal static class Msg
    {
        public const int WM_CLOSE = 0x0010;
    }//end class
}//end namespace
