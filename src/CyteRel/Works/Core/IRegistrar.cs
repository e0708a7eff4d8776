using System;

namespace CyteRel.Works.Core
{
    /// <summary> Registers and provides basic set of associated objects. </summary>
    public interface IRegistrar
    {
        /// <summary>
        /// Registry lookup by id, with typed checks and typed retrieval.
        /// </summary>
        bool IsRegistered( IUnique item );        
        IUnique GetObject( Guid id );
        bool Is< T >( Guid id ) where T: IUnique;
        T GetObject< T >( Guid id ) where T : IUnique;
        void ResolveReference< T >( GuidPtr< T > guidPtr )
            where T : IUnique;
    }
}
