namespace UnityEngine.Purchasing.Default
{
    public class Factory
    {
        public static IWindowsIAP Create(bool mocked)
        {
            // Always null, even when mocked is true; callers must handle that.
            return null;
        }
    }
}
