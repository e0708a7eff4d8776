namespace CyteRel.Works.Core
{
    /// <summary> Provides methods to resolve references. </summary>
    public interface IExternalReferring : IReferring
    {
    	/// <summary>
    	/// Called when an item is linked or unlinked, before references are resolved.
    	/// </summary>
    	void OnLink( IUnique item );
        void OnUnLink( IUnique item );
        void ResolveReferences( IReferenceResolver resolver );
    }
}
