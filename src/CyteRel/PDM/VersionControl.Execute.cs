/*
 * Answers the execution context's conflict questions with fixed choices: busy and modified nodes
 * keep the current copy, and replaced nodes take the remote one.
 */
using System.Security.Cryptography;

using WC = CyteRel.Works.Core;
using WCC = CyteRel.Works.Core.Catalogue;
using CyteRel.Works.Core;

namespace CyteRel.PDM
{
  partial class VersionControl
  {
    #region IExecutionContext Members

    public OverrideResult WhatToDoWithBusy(DocumentNode node)
    {
      return OverrideResult.UseCurrent;
    }

    public OverrideResult WhatToDoWithReplaced(DocumentNode node)
    {
      return OverrideResult.UseRemote;
    }

    public OverrideResult WhatToDoWithModified(DocumentNode node)
    {
      return OverrideResult.UseCurrent;
    }

    #endregion IExecutionContext Members
  }
}
