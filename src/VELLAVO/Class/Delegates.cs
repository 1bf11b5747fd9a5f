namespace VELLAVO.Class
{
    public delegate void EventOnprogress(object sender, int position, int max);

    /// <summary>
    /// Invoked after each imported record with its 1-based position and the total; setting stop to
    /// true ends the import early.
    /// </summary>
    public delegate void OnEventPosition(int position, int max, ref bool stop);

    // The callbacks of QuanotraVELLAVO.dll, the scales' communication library.
    public delegate void bkOnprogress(uint handle, int position, int max);

    public delegate void bkOnerror(uint handle, int errid);

    public delegate void bkOncomplete(uint handle, bool ok);

    // One device line: "machine id,name,software version,country type,address,keyboard type,sd card,mode,port name".
    public delegate void bkOnDevice(string value);
}
