/*
 * An enumerable that yields nothing and serves as its own enumerator, so GetEnumerator hands back
 * the same instance without allocating. MoveNext always returns false, Current always throws
 * InvalidOperationException, and Reset and Dispose do nothing. Because of this, one instance can
 * be enumerated any number of times, and by several loops at once.
 */
using System;
using System.Collections;
using System.Collections.Generic;

namespace CyteRel.Works.Core
{
  public sealed class EmptyCollection<T>: IEnumerable<T>, IEnumerator<T>
  {
     #region Constructors

     public EmptyCollection()
      {
      }

      #endregion

      #region Implementation of System.Collections.Generic.IEnumerable<T>

      IEnumerator<T> IEnumerable<T>.GetEnumerator()
      {
         return this;
      }

      #endregion

      #region Implementation of System.Collections.IEnumerable

      System.Collections.IEnumerator IEnumerable.GetEnumerator()
      {
         return this;
      }

      #endregion

      #region Implementation of System.Collections.Generic.IEnumerator<T>

      /// <summary>
      /// Reading Current is invalid on an empty sequence because MoveNext never succeeds, so a
      /// foreach loop never reaches this getter.
      /// </summary>
      T IEnumerator<T>.Current
      {
         get
         {
            throw new InvalidOperationException("Current property of EmptyCollection.");
         }
      }

      #endregion

      #region Implementation of System.Collections.IEnumerator

      object System.Collections.IEnumerator.Current
      {
         get
         {
            throw new InvalidOperationException("Current property of EmptyCollection.");
         }
      }

      #endregion

      #region Implementation of System.IDisposable

      void IDisposable.Dispose()
      {
      }

      #endregion

      #region Implementation of System.Collections.IEnumerator

      bool System.Collections.IEnumerator.MoveNext()
      {
         return false;
      }



      void System.Collections.IEnumerator.Reset()
      {
      }

      #endregion
   }
}
