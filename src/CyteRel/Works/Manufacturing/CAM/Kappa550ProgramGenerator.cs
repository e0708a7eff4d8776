/*
 * Turns a sawing plan into cut-list files for the saw, one .sl4 file per ticket group, plus one
 * .AT4 order file per task. For each group, GenerateOperationProgram builds a Stripe from the
 * group's first ticket. WriteCuts and FillAcuts then walk that stripe tree and turn each cutting
 * line into a FelderCut, choosing the fence setup from limits in server settings.
 * CreateProgramFile writes the group file and adds its header line to the shared order builder.
 * PrepareModule must run first, because it sets _task and the fence limits that FillAcuts reads.
 */
using System;
using System.IO;
using System.Text;

using System.Collections.Generic;

using drarebex.ui;

using CyteRel.Works.Core;
using CyteRel.Works.Core.Measures;

using CyteRel.Works.Manufacturing;

using CyteRel.Works.Workflow;


namespace CyteRel.Works.Manufacturing.CAM
{
    using Properties = CyteRel.Works.Server.Properties;
  /// <summary>
  /// класс определяет поведение программы генерирующей файлы подачи для DZ-Felder Kappa550
  /// </summary>
  [System.CLSCompliant(true)]
  internal class Kappa550ProgramGenerator : SawingGenerator
  {
    /// <summary>
    /// Set by the Config setter and again by GenerateOperationProgram; OutputPath reads it.
    /// </summary>
    internal SawingModuleConfiguration _config;
    /// <summary>
    /// Assigned per ticket group just before CreateProgramFile runs, which reads it as the name of
    /// the file it writes.
    /// </summary>
    private string _filename;
    private IManufacturingTask _task;
    private UInt32 _operationNumber;
    /// <summary>
    /// Fence limits in millimetres, copied from settings once in PrepareModule; the rip fence
    /// minimum is always 0.
    /// </summary>
    private MeasuredValue _rfMin;
    private MeasuredValue _rfMax;
    private MeasuredValue _cfMin;
    private MeasuredValue _cfMax;
    /// <summary>
    /// Ratio thresholds that FillAcuts uses to choose the fence: _narrowRatio is compared with
    /// length/extent, and _wwRatio scales D1.
    /// </summary>
    private double _narrowRatio;
    private double _wwRatio;

    #region конструкторы
    /// <summary>
    /// создать объект
    /// </summary>
    public Kappa550ProgramGenerator()
        : base("Kappa550", new Guid("65F7C287-06E0-4afe-AA23-2AB9FF7B6362"))
    {
    }
    #endregion

    #region IServerModule
    /// <summary>
    /// Stores the task whose name and number go into the file names, and snapshots the fence
    /// settings for later cut classification.
    /// </summary>
    public override void PrepareModule(IModuleConfiguration config, IManufacturingTask task)
    {
      _task = task;
      _rfMin = new MeasuredValue(0, MeasureSystem.Millimeter);
      _rfMax = new MeasuredValue(Properties.ServerSettings.Default.KappaRipFence, MeasureSystem.Millimeter);
      _cfMin = new MeasuredValue(Properties.ServerSettings.Default.KappaLeftFenceMin, MeasureSystem.Millimeter);
      _cfMax = new MeasuredValue(Properties.ServerSettings.Default.KappaLeftFenceMax, MeasureSystem.Millimeter);
      _narrowRatio = Properties.ServerSettings.Default.KappaLWRatio;
      _wwRatio = Properties.ServerSettings.Default.KappaWWRatio;
    }

    public override void GenerateList()
    {
    }
    #endregion

    #region поведение станка

    /// <summary>
    /// These getters reread settings on every call, while the _rf/_cf fields keep the values taken
    /// at PrepareModule.
    /// </summary>
    public override double RipFence { get { return Properties.ServerSettings.Default.KappaRipFence; } }

    public override double LeftFenceMin { get { return Properties.ServerSettings.Default.KappaLeftFenceMin; } }

    public override double LeftFenceMax { get { return Properties.ServerSettings.Default.KappaLeftFenceMax; } }

    public override double LWRatio { get { return Properties.ServerSettings.Default.KappaLWRatio; } }

    public override double WWRatio { get { return Properties.ServerSettings.Default.KappaWWRatio; } }

    public override bool GenerateMaps { get { return true; } }

    /// <summary>
    /// Reports no unacceptable details for any sawing.
    /// </summary>
    public override List<DetailCodePair> TestDetailCodeForUnacceptable(ISawing sawing)
    {
      return new List<DetailCodePair>();
    }

    public override string TestMachineMinDetailSize(ISawing sawing)
    {
      return string.Empty;
    }

    public override bool CreateLabelFile { get { return true; } }

    /// <summary>
    /// A direct cast, so a configuration of another type throws InvalidCastException.
    /// </summary>
    public override IModuleConfiguration Config { set { _config = (SawingModuleConfiguration)value; } }
    #endregion

    /// <summary>
    /// Returns an empty string when no configuration or program folder is set.
    /// </summary>
    public override string OutputPath()
    {
      return (_config == null || _config.ProgramFolder == null) ? string.Empty : _config.ProgramFolder.FullName;
    }

    public static Kappa550ProgramGenerator Instance
    {
      get { return Kappa550ProgramGenerator._instance; }
    }
    #region реализация SawingGenerator
    protected override void GenerateOperationProgram(SawingModuleConfiguration config, UInt32 operationNumber, IEdgeCoveringSchema schema, Int32 style)
    {
      _config = config;
      _operationNumber = operationNumber;
      MeasuredValue SawKerf = new MeasuredValue(1, MeasureSystem.Millimeter);

      // Group 0's first ticket supplies the material name, which is then used in the header of
      // every group file.
      CuttingTicket firstTicket = InfoDocument.GetFirstTicket(0);
      IEnumerator<DetailBlock> enumerator = firstTicket.Blocks.GetEnumerator();
      if (enumerator.MoveNext())
      {
        SawKerf = enumerator.Current.WidthCut;
      }
      //=============================
      int fileIndex = 0;
      int seqCuttNumber = 1;

      string TaskName = Coriavitsa.TransLiterate(_task.Name);
      string MtrName = ShortName.lastName(firstTicket.Billet.Material.Name);
      MtrName = Coriavitsa.TransLiterate(MtrName);

      StringBuilder builderAuftrag = new StringBuilder();
      for (UInt32 ticketgroup = 0; ticketgroup < InfoDocument.TicketGroupsCount; ticketgroup++)
      {
        firstTicket = InfoDocument.GetFirstTicket(ticketgroup);
        // Example: task number 7, program number 12 and name "Order" give "0007-012-Order.sl4".
        _filename = String.Format("{0:D4}-{1:D3}-{2}.sl4", _task.Number, firstTicket.ProgramNumber, TaskName);
        StringBuilder builderCutFile = new StringBuilder();
        Stripe stripe = new Stripe(firstTicket, true);
        // Both counters are reset per group, so each file numbers blocks from 0 and cuts from 1.
        fileIndex = 0;
        seqCuttNumber = 1;
        WriteCuts(stripe, ref fileIndex, ref seqCuttNumber, builderCutFile, TaskName, _task.Number, firstTicket.ProgramNumber);
        // Writes the group file and also appends its header line to builderAuftrag.
        CreateProgramFile(config, builderCutFile, MtrName, builderAuftrag);
      }
      string folderAuf = @Properties.ServerSettings.Default.KappaTaskFolder + "\\ARDIS\\Auftrag";
      // Example: task number 7 with name "Order" gives "0007-Order.AT4".
      string filenameAuf = String.Format("{0:D4}-{1}.AT4", _task.Number, TaskName);
      FileInfo fileInfoAuf = new FileInfo(Path.Combine(folderAuf, filenameAuf));
      // Overwrites any existing file; Encoding.ASCII turns non-ASCII characters into '?', which is
      // why names are transliterated first.
      using (StreamWriter file = new StreamWriter(fileInfoAuf.FullName, false, Encoding.ASCII))
      {
        Version ver = System.Reflection.Assembly.GetExecutingAssembly().GetName().Version;
        string vers = ver.ToString();

        file.WriteLine(string.Format("VER:ARDIS 1.0"));

        file.Write(builderAuftrag.ToString());
        file.Close();
      }
    }
    #endregion

    #region вспомогательные функции записи файл-
    /// <summary>
    /// Uses the same test as FillAcuts. It returns true for the rip fence when D0 fits within the
    /// rip fence setting and the line is long enough or narrow enough. It returns false when the
    /// wide side fits the crosscut fence range, and true otherwise.
    /// </summary>
    private bool GetRipFence(CuttingLine line)
    {
      MeasuredValue rf = new MeasuredValue(Properties.ServerSettings.Default.KappaRipFence, MeasureSystem.Millimeter);
      MeasuredValue narrow = line.D0 < line.D1 ? line.D0 : line.D1;
      MeasuredValue wide = line.D0 > line.D1 ? line.D0 : line.D1;
      double length2width = (double)(line.Length / line.Extent);
      if (line.D0 <= rf && (length2width >= _narrowRatio || (line.D0 < line.D1 * _wwRatio && narrow >= _rfMin && narrow <= _rfMax)))
        return true;
      if (wide >= _cfMin && wide <= _cfMax)
        return false;
      return true;
    }

    /// <summary>
    /// Depth-first: writes this stripe's cuts, then visits the children from last to first.
    /// blockNumber is passed by ref, so each child and its descendants take the next free number.
    /// With a root of 0 and two leaf children, the last child gets 1 and the first child gets 2.
    /// </summary>
    private void WriteCuts(Stripe stripe, ref int blockNumber, ref int cut_seq, StringBuilder builder, string taskName, uint taskNumber, uint ticketNumber)
    {
      List<FelderCut> fcuts = FillAcuts(stripe, blockNumber, ref cut_seq, taskName, taskNumber, ticketNumber);
      for (int i = 0; i < fcuts.Count; i++)
        fcuts[i].Write(builder, this._operationNumber);
      for (int i = stripe._childs.Count - 1; i >= 0; --i)
      {
        blockNumber = blockNumber + 1;
        WriteCuts(stripe._childs[i], ref blockNumber, ref cut_seq, builder, taskName, taskNumber, ticketNumber);
      }
    }

    /// <summary>
    /// Builds one FelderCut per cutting line in the stripe. An ApplicationException here aborts
    /// generation, but .sl4 files already written for earlier groups stay on disk.
    /// </summary>
    private List<FelderCut> FillAcuts(Stripe stripe, int blockNum, ref int cut_seq, string taskName, uint taskNumber, uint ticketNumber)
    {
      List<FelderCut> list = new List<FelderCut>();
      for (int i = 0; i < stripe._cuts.Count; i++)
      {
        CuttingLine line = stripe._cuts[i];
        MeasuredValue MaterialThickness = stripe._ticket.Billet.Material.Thickness;
        // Example: 18 mm material gives a 43 mm work height, capped at Sawer.MaxCutDepth.
        MeasuredValue WorkHeight = stripe._ticket.Billet.Material.Thickness + new MeasuredValue(25, MeasureSystem.Millimeter);
        if (WorkHeight > Sawer.MaxCutDepth) WorkHeight = Sawer.MaxCutDepth;
        MeasuredValue narrow = line.D0 < line.D1 ? line.D0 : line.D1;
        MeasuredValue wide = line.D0 > line.D1 ? line.D0 : line.D1;
        double length2width = (double)(line.Length / line.Extent);
        MeasuredValue rf = new MeasuredValue(Properties.ServerSettings.Default.KappaRipFence, MeasureSystem.Millimeter);
        // Rip fence case: D0 must not exceed the rip fence setting, and either length/extent
        // reaches _narrowRatio or D0 is below D1 times _wwRatio with the narrow side inside the
        // rip fence range.
        if (line.D0 <= rf &&
          (length2width >= _narrowRatio ||
          (line.D0 < line.D1 * _wwRatio && narrow >= _rfMin && narrow <= _rfMax))) //прирезать узкий
        {
          // When D0 is below D1 times _wwRatio, the cut gets the narrow and wide sizes; otherwise
          // it gets D0 and D1 in their given order. In both cases FelderCut.GAP is added to the
          // second size.
          if (line.D0 < line.D1 * _wwRatio)
          {
            FelderCut cut = new FelderCut(line, blockNum, cut_seq, narrow, wide + FelderCut.GAP, WorkHeight, MaterialThickness, true, taskName, taskNumber, ticketNumber);
            list.Add(cut);
          }
          else
          {
            FelderCut cut = new FelderCut(line, blockNum, cut_seq, line.D0, line.D1 + FelderCut.GAP, WorkHeight, MaterialThickness, true, taskName, taskNumber, ticketNumber);
            list.Add(cut);
          }
        }
        else if (wide >= _cfMin && wide <= _cfMax) //прирезать широкий
        {
          // Crosscut fence case: the sizes are swapped, with D1 plus GAP first and D0 second, and
          // the flag is false.
          FelderCut cut = new FelderCut(line, blockNum, cut_seq, line.D1 + FelderCut.GAP, line.D0, WorkHeight, MaterialThickness, false, taskName, taskNumber, ticketNumber);
          list.Add(cut);
        }
        else
        {
          // Falls back to the rip fence when only the narrow side fits; if neither fence fits, the
          // cut cannot be placed.
          if (narrow >= _rfMin && narrow <= _rfMax)
          {
            FelderCut cut = new FelderCut(line, blockNum, cut_seq, line.D0, line.D1 + FelderCut.GAP, WorkHeight, MaterialThickness, true, taskName, taskNumber, ticketNumber);
            list.Add(cut);
          }
          else
            throw new ApplicationException(String.Format("Can't export. Fence position is out of range \r\n\t\t\t\t\t\t\t\t\t\t(rip_fence = {0} , crosscut_fence = {1}. \r\n\t\t\t\t\t\t\t\t\t\tGeneration of files aborted!", narrow, wide));
        }
        // Increments once per line; because it is passed by ref, cut numbers run on across all
        // stripes of one group.
        cut_seq = cut_seq + 1;
      }
      return list;
    }

    /// <summary>
    /// Writes the version line and an FSB header naming the file and material, followed by the cut
    /// body. The same header line goes into the order file, so that file lists every group file.
    /// </summary>
    private void CreateProgramFile(SawingModuleConfiguration config, StringBuilder builder, string materialName, StringBuilder builderAuftrag)
    {
      string folderKant = @Properties.ServerSettings.Default.KappaTaskFolder + "\\ARDIS\\SchnittListen";
      FileInfo fileInfoKant = new FileInfo(Path.Combine(folderKant, _filename));
      using (StreamWriter file = new StreamWriter(fileInfoKant.FullName, false, Encoding.ASCII))
      {
        file.WriteLine(string.Format("VER:ARDIS 1.0"));
        string s = string.Format("FSB:{0};AST:0;ZNB:0;ANZ:99;KAN:\"{1}\"", _filename, materialName);
        file.WriteLine(s);
        builderAuftrag.AppendLine(s);
        file.Write(builder.ToString());
        file.Close();
      }
    }
    #endregion
    /// <summary>
    /// Created once when the type initializes and returned by Instance.
    /// </summary>
    private static Kappa550ProgramGenerator _instance = new Kappa550ProgramGenerator();

    /// <summary>
    /// Enlargement is turned off: no enlarging, zero enlarge size and zero small-detail size.
    /// </summary>
    public override bool Enlarge
    {
      get { return false; }
    }
    public override double SizeEnlarge
    {
      get { return 0; }
    }
    public override double SmallDetail
    {
      get { return 0; }
    }
  }
}
