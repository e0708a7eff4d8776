using Xunit;

namespace CyteRel.Tests
{
    /// <summary>
    /// The tests on the server share its one static instance and the machine's database folder
    /// setting; the manager's tests also answer the modal windows they open, which any test's
    /// helper can see: they run alone, after the collections that run in parallel.
    /// </summary>
    [CollectionDefinition("server", DisableParallelization = true)]
    public class ServerCollection
    {
    }

    /// <summary>Sticker's tests answer modal windows too, so they also run alone.</summary>
    [CollectionDefinition("windows", DisableParallelization = true)]
    public class WindowsCollection
    {
    }
}
