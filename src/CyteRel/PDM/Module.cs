namespace CyteRel.PDM;

static class Module
{
    /// <summary>
    /// Resolves to "CyteRel.PDM" at runtime, so it follows the namespace if the type moves.
    /// </summary>
    static public readonly string Namespace = typeof(Module).Namespace;
    public const string DisableRevisioning = "disable-revisioning";
    public const string DocumentProcessor = "document-processor";
    public const string DocumentKind = "document-kind";
}
