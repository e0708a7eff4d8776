/*
 * Helpers for directories and for reading and writing a DataSet as XML through an IOCfg, where
 * saving never writes the target file directly.
 */
using System;
using System.IO;
using System.Data;

using CyteRel.PDM.Properties;
using CyteRel.Works.Core;
using CyteRel.Works.Core.Typography;
using CyteRel.PDM.History;
using System.IO.Compression;


namespace CyteRel.PDM
{
  public static class IOUtil
  {
    public static void EnsureExists(DirectoryInfo folder, bool mustExist)
    {
      // With mustExist false, a missing folder is created and refreshed so that its Exists
      // reflects the new state.
      if (!folder.Exists)
      {
        if (mustExist)
          throw new IOException(String.Format(Strings.MissedDirectory, Typography.EnquoteString(folder.FullName)));
        
        folder.Create();
        folder.Refresh();
      }
    }

    public static void SafeOwerwrite(DataSet database, XmlWriteMode mode, IOCfg cfg)
    {
      SaveImpl(database, mode, cfg);
    }

    public static void LoadDatabase(DataSet database, IOCfg cfg, bool ignoreFileExistance)
    {
      LoadImpl(database, cfg, ignoreFileExistance);
    }

    public static void LoadDatabaseFromStream(DataSet database, MemoryStream stream)
    {
      database.Clear();
      database.ReadXml(stream, XmlReadMode.IgnoreSchema);
    }

    static void SaveImpl(DataSet database, XmlWriteMode mode, IOCfg cfg)
    {
      // В начале сохраняем в temp-файл, а после, при успешном сохранении,
      // переписываем целевой файл этим temp-файлом.
      FileInfo tempFile = new FileInfo(cfg.TemporaryFileName);
      using (Stream dest = cfg.CreateWriteStream(tempFile))
        database.WriteXml(dest, mode);

      FileInfo file = new FileInfo(cfg.FileName);
      // Any older backup is removed so the current file can become name.back. If the write above
      // threw, none of this runs and the target is left untouched.
      if (file.Exists)
      {
        FileInfo backup = new FileInfo(cfg.FileName + ".back");
        if (backup.Exists)
          backup.Delete();
        file.MoveTo(backup.FullName);
        file.Refresh();
      }
      File.Move(tempFile.FullName, cfg.FileName);
    }

    static void LoadImpl(DataSet database, IOCfg cfg, bool ignoreFileExistance)
    {
      try
      {
        using (Stream src = cfg.CreateReadStream())
        {
          // Clearing happens only after the stream opens, so a missing file leaves existing data
          // in place.
          database.Clear();
          database.ReadXml(src, XmlReadMode.IgnoreSchema);
        }
      }
      catch (FileNotFoundException ex)
      {
        // With ignoreFileExistance true, a missing file is silently accepted.
        if (!ignoreFileExistance)
          throw ex;
      }
    }
  }
}
