/*
 * Creates the document server and starts it under an existing root folder, using root\documents as
 * its base folder, which Start creates if it is missing.
 */
using System.Security;
using System.IO;

using CyteRel.Remoting;
using CyteRel.Works.Core;

namespace CyteRel.PDM
{
  public static class ServerStarter
  {
    public static IDocumentStorage CreateDocumentsServer()
    {
      return new DocumentStorage();
    }

    public static void StartIn(IDocumentStorage server, DirectoryInfo rootFolder)
    {
      IOUtil.EnsureExists(rootFolder, true);
      DirectoryInfo documents = new DirectoryInfo(Path.Combine(rootFolder.FullName, "documents"));
      ((DocumentStorage)server).BaseFolder = documents;
      ((IServer)server).Start();
    }
  }
}
