namespace Communicator
{
    /// <summary>
    /// The communicator's texts (Strings.resx).
    /// </summary>
    internal static class Strings
    {
        private static global::System.Resources.ResourceManager resourceMan;

        internal static global::System.Resources.ResourceManager ResourceManager
        {
            get
            {
                // The manager is created on first use and reused after that. Each property below
                // looks up its text by key, and a key missing from the resources gives null.
                if (resourceMan == null)
                    resourceMan = new global::System.Resources.ResourceManager("Communicator.Strings", typeof(Strings).Assembly);
                return resourceMan;
            }
        }

        internal static string NotConnect { get { return ResourceManager.GetString("NotConnect"); } }
        internal static string ConnectFailed { get { return ResourceManager.GetString("ConnectFailed"); } }
        internal static string SelectServer { get { return ResourceManager.GetString("SelectServer"); } }
        internal static string ServerComputer { get { return ResourceManager.GetString("ServerComputer"); } }
        internal static string Cancel { get { return ResourceManager.GetString("Cancel"); } }
    }
}
