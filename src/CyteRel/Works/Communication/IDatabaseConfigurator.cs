/*
 * Supplies the locale and version strings consumed by a database administrator's
 * ApplyConfiguration.
 */
namespace CyteRel.Works.Communication
{
    public interface IDatabaseConfigurator
    {
        string Locale { get; }
        string Version { get; }
    }
}
