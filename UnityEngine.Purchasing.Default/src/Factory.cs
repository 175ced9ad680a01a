namespace UnityEngine.Purchasing.Default
{
    public class Factory
    {
        public static IWindowsIAP Create(bool mocked)
        {
            // The store backend; a mocked one still asks the store, so nothing is granted unpaid.
            return new Store(mocked);
        }
    }
}
