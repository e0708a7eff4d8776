namespace CyteRel.Works.Core
{
    // -----------------------------------------------------------------------
    /// <summary> Resolves references on unique objects. </summary>
    public interface IReferenceResolver
    {
        /// <summary>
        /// Looks up the object a pointer refers to; the generic form resolves a typed pointer.
        /// </summary>
        IUnique GetObject( GuidPtr ptr );
        void ResolveReference< T >( GuidPtr< T > id )
            where T : IUnique;
    }
}
