using System.IO;
using System.Drawing.Imaging;
using CyteRel.Works.Core.Measures;
using CyteRel.WinApp.Label;
using System.Windows.Forms;
using CyteRel.Works.Server.Properties;
using Label = CyteRel.WinApp.Label.Label;


namespace CyteRel.Works.Manufacturing.CAM
{
  public class LabelSupport
  {
    public const string labelsDir = "Label";

    private LabelSupport(){}

    /// <summary>
    /// Формирование файлов этикеток деталей
    /// </summary>
    /// <param name="counter">счётчик деталей</param>
    /// <param name="saveDir">папка для сохранения файлов этикеток</param>
    /// <param name="infoDocument">сведения о распиловке</param>
    /// <param name="template">имя файла шаблона для этикетки; если пусто, шаблон запрашивается у пользователя
    /// </param>
    ///<param name="imageFormat">формат выходных файлов изображения этикетки</param>
    ///<returns>Размер этикетки в миллиметрах</returns>
    ///<remarks>Размер самодостаточен, так как на момент вызова метода координатная сетка могла уже быть разрушена. </remarks>
    public static SquareDimension CreateLabels(DetailsCounter counter, string saveDir, ISawingInfoDoc infoDocument, ref string template, string bmp, ImageFormat imageFormat)
    {
      SquareDimension result = new SquareDimension(MeasuredValue.zero, MeasuredValue.zero);
      if (string.IsNullOrEmpty(template))
      {
        Label lbl = new Label();
        MessageBox.Show(Strings.SetDetailLabelTemlate, Strings.Warning, MessageBoxButtons.OK, MessageBoxIcon.Asterisk);
        // The template is chosen interactively, and the caller's template reference is updated so
        // later calls can reuse it.
        template = lbl.OpenXml(template, true);
      }
      // Label images are written to the Label subfolder, which GetLocalLabelFilename also puts in
      // front of every name.
      DirectoryInfo dir = new DirectoryInfo(saveDir + @"\" + labelsDir);
      if (!dir.Exists)
      {
        dir.Create();
        dir.Refresh();
      }
      int allTypeCount = counter.AllDetails;
      CuttingTicket t = infoDocument.GetFirstTicket(0);
      Label proto = new Label();
      // A missing, unloadable or throwing template makes the method return a zero size and write
      // no labels.
      try
      {
        if (!(File.Exists(template)))
          proto = null;
        else if(!(proto.LoadXml(template)))
          proto = null;
      }
      catch
      {
        proto = null;
      }
      
      if (proto == null)
        return result;

      // The size is taken from the template, so it stays valid after the label is disposed of.
      result.Length = proto._dimension.Length;
      result.Width = proto._dimension.Width;

      for (int i = 0; i < allTypeCount; i++)
      {
        CuttingDetail d = counter.GetDetail(i);
        uint detailCount = counter.GetDetailCount(i);
        Label lab = new Label(proto);
        // Passing the detail count prints one label for each detail type carrying its quantity;
        // the operation comes from the first ticket of group 0.
        lab.FillLabel(d, (IOperationLabel)t.Operation, -1, detailCount, 0);
        System.Drawing.Bitmap labelPicture = lab.DrawLable();
        string labelfile = GetLocalLabelFilename(d.Number);
        // For example, detail 7 with bmp "png" is saved as saveDir\Label\label7.png.
        string filename = string.Format(@"{0}\{1}.{2}", saveDir, labelfile, bmp);
        labelPicture.Save(filename.Replace('\\', Path.DirectorySeparatorChar), imageFormat);
      }
      return result;
    }

    public static string GetLocalLabelFilename(uint detailNumber)
    {
      return string.Format(@"{0}\label{1}", labelsDir, detailNumber);
    }

    /// <summary>
    /// Создать ярлыки стружек.
    /// </summary>
    /// <param name="infoDocument">Сведения о поделке и пиле</param>
    /// <param name="all">Создавать ярлык для каждой стружки</param>
    /// <param name="template">Файл шаблона</param>
    /// <param name="saveDir">Куда сохранять</param>
    /// <param name="bmp">Расширение файла</param>
    /// <param name="imageFormat">Формат графического файла</param>
    public static void CreateScrapLabels(ISawingInfoDoc infoDocument, bool all, string saveDir, ref string template, string bmp, ImageFormat imageFormat)
    {
      if (string.IsNullOrEmpty(template))
      {
        Label proto = new Label();
        MessageBox.Show(Strings.SetScrapLabelTemlate, Strings.Warning, MessageBoxButtons.OK, MessageBoxIcon.Asterisk);
        string temp = proto.OpenXml(template, true);
        template = temp;
        // A cancelled template choice ends the method, before any folder is created.
        if (string.IsNullOrEmpty(temp))
          return;
      }
      uint groupCount = infoDocument.TicketGroupsCount;
      for (uint i = 0; i < groupCount; ++i)
      {
        uint ticketCount = infoDocument.TicketsInGroup(i);
        // Each ticket group gets its own counter, so scrap numbering restarts at 1 in every group.
        ScrapCounter counter = new ScrapCounter();
        for (uint j = 0; j < ticketCount; ++j)
        {
          CuttingTicket ticket = infoDocument.GetGroupTicket(i, j);
          counter.AddScrapsList(ticket, all);
        }
        //Теперь данные в счётчике и можно создавать этикетки
        CreateScrapLabels(counter, saveDir, infoDocument, template, bmp, imageFormat, i);
      }
    }
    /// <summary>
    /// Создаёт ярлыки стружек.
    /// </summary>
    /// <param name="counter">Счетчик стружек</param>
    /// <param name="saveDir">Папка, куда сохраняются ярлыки</param>
    /// <param name="infoDocument">Информация о распиловке, полученная от установок</param>
    /// <param name="template">Шаблон ярлыка стружки, формат XML</param>
    /// <param name="bmp">Расширение файла ярлыка</param>
    /// <param name="imageFormat">Формат графического файла</param>
    /// <param name="group">Номер конечного пакета</param>
    public static void CreateScrapLabels(ScrapCounter counter, string saveDir, 
      ISawingInfoDoc infoDocument, string template, string bmp, ImageFormat imageFormat, uint group)
    {
      DirectoryInfo dir = new DirectoryInfo(saveDir + @"\" + labelsDir);
      if (!dir.Exists)
      {
        dir.Create();
        dir.Refresh();
      }
      int allTypeCount = counter.AllScraps;
      CuttingTicket t = infoDocument.GetFirstTicket(0);
      Label proto = new Label();
      try
      {
        if (!(File.Exists(template)))
          proto = null;
        else if (!(proto.LoadXml(template)))
          proto = null;
      }
      catch
      {
        proto = null;
      }

      if (proto == null)
        return;
      for (int i = 0; i < allTypeCount; i++)
      {
        Scrap s = counter.GetScrap(i);
        Label lab = new Label(proto);
        lab.FillLabel(s, (IOperationLabel)t.Operation, -1, 1, 0);
        System.Drawing.Bitmap labelPicture = lab.DrawLable();
        string labelfile = GetLocalLabelScrapFilename(group, i + 1);
        string filename = string.Format(@"{0}\{1}.{2}", saveDir, labelfile, bmp);
        labelPicture.Save(filename.Replace('\\', Path.DirectorySeparatorChar), imageFormat);
        // Stores the relative path without the extension on the scrap so later output can refer to
        // its label.
        s._labelFilename = labelfile;
      }
    }

    public static string GetLocalLabelScrapFilename(uint group, int scrapNumber)
    {
      // Group is shown one-based, so group 0, scrap 1 gives Label\label1-1.
      return string.Format(@"{0}\label{1}-{2}", labelsDir, group + 1, scrapNumber);
    }
  }
}
