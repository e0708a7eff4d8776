/*
 * Writes a cutting program file (.fdt) for one sawing operation. It builds the file name from the
 * task, the operation number and optional parts chosen by server settings. It then streams a
 * bracketed Start/End text layout: general data, parameters, one FDT panel per ticket group, an
 * FDT element per detail, FDS totals, and an FDS panel with positioned elements for each group.
 * Only the first ticket of each group is read, with the group's ticket count written as the
 * quantity. Sizes are written as millimetres times 1000, truncated, and a per-group turn flag
 * swaps X and Y throughout.
 */
using System;
using System.Collections.Generic;
using System.IO;
using System.Linq;

using CyteRel.Works.Core;
using drarebex.ui;
using CyteRel.Works.Core.Measures;
using CyteRel.Works.Manufacturing;
using CyteRel.Works.Server.Properties;
using CyteRel.Works.Workflow;

namespace CyteRel.Works.Manufacturing.CAM {
    internal class GibenProgramGenerator : SawingGenerator {
        /// <summary>
        /// Конфигурация модуля
        /// </summary>
        internal SawingModuleConfiguration _config;
        /// <summary>
        /// Set by PrepareModule; GenerateOperationProgram reads its Name and Number for the file
        /// name, so PrepareModule has to run first or that step throws on a null task.
        /// </summary>
        private IManufacturingTask _task;

        public GibenProgramGenerator() : base("Giben", new Guid("160FC3CF-115F-4D56-B4C2-75A9E0F919A3")) {
        }

        /// <summary>
        /// Подготовка - задание информации о задаче для обработки
        /// </summary>
        /// <param name="config">Конфигурация</param>
        /// <param name="task">Задача</param>
        public override void PrepareModule(IModuleConfiguration config, IManufacturingTask task) {
            _task = task;
        }

        public override void GenerateList() {
        }

        public override List<DetailCodePair> TestDetailCodeForUnacceptable(ISawing sawing) {
            return new List<DetailCodePair>();
        }

        public override string TestMachineMinDetailSize(ISawing sawing) {
            return string.Empty;
        }

        /// <summary>
        /// This and the following overrides up to GenerateMaps return fixed zero or false values,
        /// independent of the configuration and the task.
        /// </summary>
        public override double RipFence {
            get { return 0; }
        }

        public override double LeftFenceMin {
            get { return 0; }
        }

        public override double LeftFenceMax {
            get { return 0; }
        }

        public override double LWRatio {
            get { return 0; }
        }

        public override double WWRatio {
            get { return 0; }
        }

        public override bool CreateLabelFile {
            get { return false; }
        }

        public override bool GenerateMaps {
            get { return false; }
        }

        public override IModuleConfiguration Config {
            // A non-null value of any type other than SawingModuleConfiguration fails this cast
            // with InvalidCastException; GenerateOperationProgram also overwrites _config with its
            // own argument.
            set { _config = (SawingModuleConfiguration)value; }
        }

        public override string OutputPath() {
            // Returns an empty string when no configuration or program folder is set, instead of
            // throwing.
            if ((_config == null) || (_config.ProgramFolder == null))
                return String.Empty;
            return _config.ProgramFolder.FullName;
        }

        /// <summary>
        /// Makes text usable in a file name: invalid file-name characters, dots, commas and slashes
        /// become underscores and the № sign is dropped, so "A.B,C№5" becomes "A_B_C5".
        /// </summary>
        private string patchString(string str)
        {
            foreach (char c in Path.GetInvalidFileNameChars())
                str = str.Replace(c, '_');
            return str.Replace(".", "_").Replace(",", "_").Replace("/", "_").Replace("\\", "_").Replace("№", "");
        }
        /// <summary>
        /// Sanitises, then limits the result to maxLen characters, keeping the start when head is
        /// true and the end otherwise; with maxLen 4, "ABCDEFG" gives "ABCD" or "DEFG", and shorter
        /// text is returned unchanged.
        /// </summary>
        private string patchString(string str, int maxLen,bool head)
        {
            string tmpStr = patchString(str);
            int nLen = tmpStr.Length;
            if(nLen>maxLen)
            {
                if (head)
                {
                    tmpStr = tmpStr.Substring(0, maxLen);
                }
                else
                {
                    int start = nLen - maxLen;
                    tmpStr = tmpStr.Remove(0, start);
                }
            }

            return tmpStr;
        }

        /// <summary>
        /// Decides the X/Y swap for a whole group from its ticket's first cutting line; a ticket
        /// with no cutting lines counts as not turned.
        /// </summary>
        private bool GetTurn(CuttingTicket ticket)
        {
            if (ticket.CuttingList.Count <= 0)
                return false;
            return ticket.CuttingList[0].IsVertical;
        }
        /// <summary>
        /// Each call creates or overwrites one program file. Every section walks the InfoDocument
        /// groups in index order, and both element loops visit blocks in the same group and block
        /// order, numbering elements from 1.
        /// </summary>
        protected override void GenerateOperationProgram(SawingModuleConfiguration config, uint operationNumber, IEdgeCoveringSchema schema, int style) {
            _config = config;
            // The first group's first ticket supplies the material name for the file name and for
            // the header and parameter sections.
            CuttingTicket ticket = InfoDocument.GetFirstTicket(0);

            string ProgramFileName;
            ProgramFileName = string.Empty;
            // With every optional part off, task number 42 and operationNumber 0 give
            // "0042_01.fdt", because the operation is written one-based and two-digit; with the
            // task-name option on, the sanitised, length-limited name replaces the padded number.
            if (ServerSettings.Default.GibenAddTaskName)
            {
                int nTaskNameSize = ServerSettings.Default.GibenTaskNameSize;
                string strTemp = patchString(_task.Name, nTaskNameSize, ServerSettings.Default.GibenTaskLettersTrim);
                ProgramFileName+= String.Concat(strTemp, "_");
            }
            else
                ProgramFileName +=
                    String.Format("{0:D4}_",_task.Number);
            ProgramFileName+=
                    String.Format("{0:D2}",(operationNumber + 1));

            if (ServerSettings.Default.GibenAddMaterialName)
            {
                ProgramFileName += "_";
                int nMaterialNameSize = ServerSettings.Default.GibenMaterialNameSize;
                string strMaterialName = drarebex.ui.ShortName.lastName(ticket.Billet.Material.Name);
                string strTemp = patchString(strMaterialName, nMaterialNameSize, ServerSettings.Default.GibenMaterialLettersTrim);
                ProgramFileName += strTemp;
            }
            // Day and month are two-digit and the year unpadded, each preceded by an underscore
            // and appended in that fixed order from the current local time.
            if (ServerSettings.Default.GibenAddTaskDay) 
            {
                ProgramFileName += String.Format("_{0:D2}",DateTime.Now.Day);
            }
            if (ServerSettings.Default.GibenAddTaskMonth)
            {
                ProgramFileName += String.Format("_{0:D2}", DateTime.Now.Month);
            }
            if (ServerSettings.Default.GibenAddTaskYear)
            {
                ProgramFileName += String.Format("_{0}", DateTime.Now.Year);
            }
            ProgramFileName += ".fdt";
            // Unlike OutputPath, this reads config.ProgramFolder without a null check, so a
            // configuration without a program folder throws here.
            FileInfo file = new FileInfo(Path.Combine(config.ProgramFolder.FullName, ProgramFileName));

            // StreamWriter on a path creates the file or overwrites an existing one, and the using
            // block closes it even if a writer method throws.
            using (StreamWriter stream = new StreamWriter(file.FullName)) {
                GeneraleProduzioneToStream(stream,ticket);
                stream.WriteLine("[StartOttimizzazioni]");
                stream.WriteLine("[StartOttimizzazione1]");
                ParametriToStream(stream, ticket);

                stream.WriteLine("[StartPannelliFDT]");
                // One FDT panel per ticket group, numbered from 1.
                for (uint i = 0; i < InfoDocument.TicketGroupsCount; i++)
                {
                    DatiPannelloFDTToStream(stream, i);
                }
                stream.WriteLine("[EndPannelliFDT]");
                stream.WriteLine("[StartElementiFDT]");
                // cur runs across all groups, giving every element a document-wide number that is
                // written as IDP.
                int cur = 0;
                for (uint i = 0; i < InfoDocument.TicketGroupsCount; i++)
                {
                    ticket = InfoDocument.GetFirstTicket(i);
                    uint nTicketsCount = InfoDocument.TicketsInGroup(i);
                    // A turned group has each block's length and width swapped, matching the
                    // billet size and offsets that are swapped under the same flag.
                    bool turn = GetTurn(ticket);
                    for (int j = 0; j < ticket.BlockList.Count; j++)
                    {
                        // Sizes come from the block's first detail (0,0) in thousandths of a
                        // millimetre, truncated: 600.5 mm becomes 600500.
                        int len = (int)(ticket.BlockList[j].GetDetail(0, 0).Length.ToMillimeter * 1000);
                        int wid = (int)(ticket.BlockList[j].GetDetail(0, 0).Width.ToMillimeter * 1000);
                        if (turn) {
                            int temp = len;
                            len = wid;
                            wid = temp;
                        }
                        // Each detail of the block gets its own element record, all carrying that
                        // first detail's size.
                        for (int k = 0; k < (long)ticket.BlockList[j].DetailsCount; k++)
                        {                            
                            cur++;
                            DatiElementoFDTToStream(stream, cur, len, wid);
                        }
                    }
                }
                stream.WriteLine("[EndElementiFDT]");
                ParametriFDSToStream(stream);
                stream.WriteLine("[StartPannelliFDS]");
                // Numbering restarts so the FDS elements take the numbers 1, 2, … in the same
                // group and block order as the FDT loop.
                cur = 0;
                for (uint j = 0; j < InfoDocument.TicketGroupsCount; j++)
                {
                    ticket = InfoDocument.GetFirstTicket(j);
                    uint tick_count = InfoDocument.TicketsInGroup(j);
                    bool turn = GetTurn(ticket);
                    stream.WriteLine("[StartPannelloFDS" + ((j + 1).ToString()) + "]");
                    DatiPannelloFDSToStream(stream, j, tick_count, ticket,turn);
                    stream.WriteLine("[StartElementiFDS]");
                    // pos counts elements within this panel only and numbers each FDS element
                    // section, while cur continues across panels for IDP.
                    int pos = 0;
                    for (int i = 0; i < ticket.BlockList.Count; i++)
                    {
                        int len = (int)(ticket.BlockList[i].GetDetail(0, 0).Length.ToMillimeter * 1000);
                        int wid = (int)(ticket.BlockList[i].GetDetail(0, 0).Width.ToMillimeter * 1000);
                        if (turn)
                        {
                            int temp = len;
                            len = wid;
                            wid = temp;
                        }
                        // Each placement becomes one FDS element with its own offsets but the
                        // block's first-detail size computed above.
                        foreach (DetailBlock.DetailPlacement placement in ticket.BlockList[i].Details)
                        {
                            CuttingDetail dtl = placement.Detail;
                            cur++;
                            pos++;
                            DatiElementoFDSToStream(stream, cur, pos, dtl, turn , len , wid);
                        }
                    }
                    stream.WriteLine("[EndElementiFDS]");
                    // The Tagli section is written with no entries for every panel.
                    stream.WriteLine("[StartTagli]");
                    stream.WriteLine("[EndTagli]");
                    stream.WriteLine("[EndPannelloFDS" + ((j + 1).ToString()) + "]");


                }
                stream.WriteLine("[EndPannelliFDS]");
                stream.WriteLine("[EndOttimizzazione1]");
                stream.WriteLine("[EndOttimizzazioni]");

                stream.Flush();
                stream.Close();
            }
        }

        /// <summary>
        /// The material name here is the full name passed through TransLiterate, and thickness is
        /// the billet's MaterialThickness times 1,000,000, truncated toward zero.
        /// </summary>
        private void GeneraleProduzioneToStream(StreamWriter stream, CuttingTicket ticket) {
            stream.WriteLine("[StartGenerale]");
            stream.WriteLine("VERSIONE = 6");
            stream.WriteLine("[EndGenerale]");
            stream.WriteLine("[StartProduzione]");
            stream.WriteLine("NUMOTTIMIZZAZIONI = 1");
            stream.WriteLine("[StartOtt1]");
            string strMat = Coriavitsa.TransLiterate(ticket.Billet.Material.Name);
            stream.WriteLine("MATERIALE = " + strMat);
            int mth = (int)(ticket.Billet.MaterialThickness * 1000000);
            stream.WriteLine("SPESSORE = " + mth.ToString());
            stream.WriteLine("SCARICATA = 0");
            stream.WriteLine("RIGA = 19");
            stream.WriteLine("APPLICAZIONE =");
            stream.WriteLine("VERSIONEOTT =");
            stream.WriteLine("COLORE =");
            stream.WriteLine("CODMAT =");
            stream.WriteLine("CODCOL =");
            stream.WriteLine("[EndOtt1]");
            stream.WriteLine("[EndProduzione]");
        }

        /// <summary>
        /// Unlike the header, the material name here is first shortened with lastName before
        /// TransLiterate; most other values are fixed constants.
        /// </summary>
        private void ParametriToStream(StreamWriter stream, CuttingTicket ticket) {
            stream.WriteLine("[StartParametri]");
            stream.WriteLine("[StartParametriPannelli]");
            stream.WriteLine("CODGRUPPO =");
            stream.WriteLine("PARTENZA = LASTRE");
            int mth = (int)(ticket.Billet.MaterialThickness * 1000000);
            stream.WriteLine("SPESSORE = " + mth.ToString());
            stream.WriteLine("CODMATERIALE =");
            string strMat = drarebex.ui.ShortName.lastName(ticket.Billet.Material.Name);
            strMat = Coriavitsa.TransLiterate(strMat);
            stream.WriteLine("MATERIALE = " + strMat);
            stream.WriteLine("CODCOLORE =");
            stream.WriteLine("COLORE =");
            stream.WriteLine("PESOSPECIFICO = 0");
            stream.WriteLine("DESCRPRODUZIONE = MATERIALE|COLORE|1");
            stream.WriteLine("[EndParametriPannelli]");
            stream.WriteLine("[StartParametriMacchina]");
            stream.WriteLine("CODMACCHINA = 0");
            stream.WriteLine("NOMEMACCHINA =");
            stream.WriteLine("OTTSEMPLIFICATA = 0");
            stream.WriteLine("GESTAUTOSBORDI = 0");
            stream.WriteLine("ORDPZSTR = 0");
            stream.WriteLine("[EndParametriMacchina]");
            stream.WriteLine("[StartParametriGenerali]");
            stream.WriteLine("TIPOSTRISCE = 1");
            stream.WriteLine("LIVELLITAGLIO = 4");
            stream.WriteLine("ORIGINEASSI = 0");
            stream.WriteLine("POSIZIONESFRIDI = 0");
            stream.WriteLine("PEZZOGRANDE = 1");
            // Blade thickness is the first block's WidthCut, falling back to 1 mm when the ticket
            // has no blocks; written as millimetres times 1000, so a 4 mm cut gives 4000.
            MeasuredValue th = new MeasuredValue(1.0, MeasureSystem.Millimeter);
            foreach (DetailBlock detailBlock in ticket.Blocks) {
                th = detailBlock.WidthCut;
                break;
            }
            stream.WriteLine("SPESSORELAMA = " + (th.ToMillimeter * 1000).ToString());
            stream.WriteLine("LUNGHEZZALAMA = 0");
            stream.WriteLine("MINIMOX = 0");
            stream.WriteLine("MINIMOY = 0");
            stream.WriteLine("BATTUTA = 0");
            stream.WriteLine("PINZEY1 = 0");
            stream.WriteLine("PINZEY2 = 0");
            stream.WriteLine("PRETAGLI = 0");
            stream.WriteLine("RIFPRETG = 0");
            stream.WriteLine("RIFPRETAGLIOR = 0");
            stream.WriteLine("MINIMOPRE = 0");
            stream.WriteLine("MASSIMOPRE = 0");
            stream.WriteLine("PRETAGLIORIZ = 0");
            stream.WriteLine("PRETAGLIOZ = 0");
            stream.WriteLine("NOMEPOSTP =");
            stream.WriteLine("ALTEZZAPACCO = 90000");
            stream.WriteLine("RIPETIZIONI = 0");
            stream.WriteLine("TIPOSFRIDO = 0");
            stream.WriteLine("MAGGIORAZIONE = 0");
            stream.WriteLine("ECCEDENZAPERC = 0");
            stream.WriteLine("POSIZIONI = 0");
            stream.WriteLine("RINUMERAPOS = 0");
            stream.WriteLine("LIBERAPOS = 0");
            stream.WriteLine("LUNGMINCOIL = 0");
            stream.WriteLine("ECCRIP = 0");
            stream.WriteLine("STIRAMENTO = 0");
            stream.WriteLine("FORMATOUNICO = 0");
            stream.WriteLine("MAXNUMSTRISCIE = 0");
            stream.WriteLine("MAXNUMSTRISCIEPRETG = 0");
            stream.WriteLine("MAXPROFPRETAGLIO = 0");
            stream.WriteLine("LIVTGSXPRETG = 0");
            stream.WriteLine("COSTOTGX = 0");
            stream.WriteLine("COSTOTGY = 0");
            stream.WriteLine("COSTOTAGLISUCC = 0");
            stream.WriteLine("COSTOPRETAGLIO = 0");
            stream.WriteLine("COSTOSBANCATA = 0");
            stream.WriteLine("COSTOFISSO = 0");
            stream.WriteLine("MINIMOSFRIDOX = 0");
            stream.WriteLine("MINIMOSFRIDOY = 0");
            stream.WriteLine("COL2LIVELLO = 0");
            stream.WriteLine("[EndParametriGenerali]");
            stream.WriteLine("[EndParametri]");
        }
        
        /// <summary>
        /// Section numbers and IDL are the zero-based group index plus one.
        /// </summary>
        private void DatiPannelloFDTToStream(StreamWriter stream, uint group) {
            stream.WriteLine("[StartPannelloFDT" + ((group + 1).ToString()) + "]");
            // Both counts give the number of sheets in this panel's group.
            stream.WriteLine("NUMEROPANNINIZ = " + InfoDocument.TicketsInGroup(group));
            stream.WriteLine("NUMEROPANN = " + InfoDocument.TicketsInGroup(group));
            stream.WriteLine("[StartDatiPannelloFDT" + ((group + 1).ToString()) + "]");
            stream.WriteLine("NUOVO = -1");
            stream.WriteLine("SFRIDO = 0");
            stream.WriteLine("FAMIGLIA =");
            stream.WriteLine("RIGA = 0");
            stream.WriteLine("IDL = " + (group + 1).ToString());
            stream.WriteLine("DES =");
            stream.WriteLine("BARCODE =");
            stream.WriteLine("XBA = 0");
            stream.WriteLine("YAL = 0");
            stream.WriteLine("QTAINIZ = 0");
            stream.WriteLine("QTA = 0");
            stream.WriteLine("COS = 0");
            stream.WriteLine("PRT = 0");
            stream.WriteLine("COD =");
            stream.WriteLine("MINTRONC = 0");
            stream.WriteLine("CAV = 0");
            stream.WriteLine("TIPOPANNELLO = 0");
            stream.WriteLine("RUOT = -1");
            stream.WriteLine("SBN = 0");
            stream.WriteLine("SBS = 0");
            stream.WriteLine("SBE = 0");
            stream.WriteLine("SBO = 0");
            stream.WriteLine("MINIMOSFRIDOX = 0");
            stream.WriteLine("MINIMOSFRIDOY = 0");
            stream.WriteLine("INSERTMAN = 0");
            stream.WriteLine("[EndDatiPannelloFDT" + ((group + 1).ToString()) + "]");
            stream.WriteLine("[EndPannelloFDT" + ((group + 1).ToString()) + "]");
        }
        
        /// <summary>
        /// n is the running element number, used as section number, IDP and IE; dl and dw are the X
        /// and Y size in thousandths of a millimetre.
        /// </summary>
        private void DatiElementoFDTToStream(StreamWriter stream, int n, int dl, int dw) {
            stream.WriteLine("[StartDatiElementoFDT" + n.ToString() + "]");
            stream.WriteLine("NUOVO = -1");
            stream.WriteLine("RIGA = 0");
            stream.WriteLine("IDP = " + n.ToString());
            stream.WriteLine("FAMIGLIA =");
            stream.WriteLine("BARCODE =");
            stream.WriteLine("DISEGNO =");
            stream.WriteLine("PRODUZIONE =");
            stream.WriteLine("COMMESSA =");
            stream.WriteLine("CLIENTE =");
            stream.WriteLine("XBA = " + dl.ToString());
            stream.WriteLine("YAL = " + dw.ToString());
            stream.WriteLine("QTAINIZ = 0");
            stream.WriteLine("QTA = 0");
            stream.WriteLine("RUOT = 0");
            stream.WriteLine("URG = 0");
            stream.WriteLine("CAV = 0");
            stream.WriteLine("SBN = 0");
            stream.WriteLine("SBS = 0");
            stream.WriteLine("SBE = 0");
            stream.WriteLine("SBO = 0");
            stream.WriteLine("IN = 5132468");
            stream.WriteLine("BN =");
            stream.WriteLine("IS = 28374852");
            stream.WriteLine("BS =");
            stream.WriteLine("IE = " + n.ToString());
            stream.WriteLine("BE =");
            stream.WriteLine("IO = 0");
            stream.WriteLine("BO =");
            stream.WriteLine("COD =");
            stream.WriteLine("ORD = 0");
            stream.WriteLine("ECCPOS = 0");
            stream.WriteLine("ECCNEG = 0");
            stream.WriteLine("MAGGPOSX = 0");
            stream.WriteLine("MAGGNEGX = 0");
            stream.WriteLine("MAGGPOSY = 0");
            stream.WriteLine("MAGGNEGY = 0");
            stream.WriteLine("NUMLAV = 0");
            stream.WriteLine("DATA =");
            stream.WriteLine("IDL = 0");
            stream.WriteLine("LCOD =");
            stream.WriteLine("LXBA = 0");
            stream.WriteLine("LYAL = 0");
            stream.WriteLine("ELSFRIDO = 0");
            stream.WriteLine("INSERTMAN = -1");
            stream.WriteLine("DESCRIZIONE =");
            stream.WriteLine("TIPORECORD = 0");
            stream.WriteLine("NUMPEZZIBASEPALLET = 0");
            stream.WriteLine("NUMPEZZIALTEZZAPALLET = 0");
            stream.WriteLine("ALTEZZAPALLET = 0");
            stream.WriteLine("DESCRORDINE =");
            stream.WriteLine("DATAORDINE =");
            stream.WriteLine("SORDINE =");
            stream.WriteLine("[EndDatiElementoFDT" + n.ToString() + "]");
        }

        /// <summary>
        /// Writes the group's ticket count as both element count and repetitions, and the billet
        /// size swapped when the group is turned.
        /// </summary>
        private void DatiPannelloFDSToStream(StreamWriter stream, uint group, uint ticketsInGroup, CuttingTicket ticket, bool turn){
            stream.WriteLine("[StartDatiPannelloFDS" + (group + 1).ToString() + "]");
            stream.WriteLine("NUMELEMENTI = " + ticketsInGroup);
            stream.WriteLine("RIPETIZIONI = " + ticketsInGroup);
            stream.WriteLine("IDL = " + (group + 1).ToString());

            // Billet size in thousandths of a millimetre, truncated through int before being held
            // as double, so the written value has no fraction: 2800 mm gives 2800000.
            double len = (int)(ticket.Billet.Dimension.Length.ToMillimeter * 1000);
            double wid = (int)(ticket.Billet.Dimension.Width.ToMillimeter * 1000);
            if (turn) {
                double temp = len;
                len = wid;
                wid = temp;
            }
            stream.WriteLine("DIMX = " + len);
            stream.WriteLine("DIMY = " + wid);
            stream.WriteLine("SBN = 0");
            stream.WriteLine("SBS = 0");
            stream.WriteLine("SBE = 0");
            stream.WriteLine("SBO = 0");
            stream.WriteLine("RUOT = -1");
            stream.WriteLine("RIFIUTATO = 0");
            stream.WriteLine("AFFETTATO = 0");
            stream.WriteLine("VERTOR = 0");
            stream.WriteLine("ALTOBASSO = 0");
            stream.WriteLine("DXSX = 0");
            stream.WriteLine("TIPOTAGLIO = 0");
            // Detail area from BringToDefault is multiplied by 1,000,000 twice and truncated to
            // long.
            long area = (long)(ticket.DetailsArea.BringToDefault * 1000000 * 1000000);
            stream.WriteLine("AREAELEM = " + area); 
            stream.WriteLine("AREAELEMRECUPER = 0");
            stream.WriteLine("MINIMOSFRIDOX = 0");
            stream.WriteLine("MINIMOSFRIDOY = 0" );
            stream.WriteLine("MAGAZZINO = -1");
            stream.WriteLine("[EndDatiPannelloFDS" + (group + 1).ToString() + "]"); 
        }

        
        /// <summary>
        /// Totals over the first ticket of each group, each counted once: billet length times width
        /// in millimetres times 1000, so a 2800 × 2070 mm billet adds 5796000000, and detail area
        /// as BringToDefault times 1,000,000,000, each truncated to long before summing.
        /// </summary>
        private void ParametriFDSToStream(StreamWriter stream) {
            long slb_area = 0;
            long det_area = 0;
            for (uint i = 0; i < InfoDocument.TicketGroupsCount; i++){
                CuttingTicket t = InfoDocument.GetFirstTicket(i);
                double len = t.Billet.Dimension.Length.ToMillimeter;
                double wid = t.Billet.Dimension.Width.ToMillimeter;
                slb_area += (long)(len * wid * 1000);
                det_area += (long)(t.DetailsArea.BringToDefault * 1000000 * 1000);
            }

            stream.WriteLine("[StartParametriFDS]");
            stream.WriteLine("TEMPODICALCOLO =");
            stream.WriteLine("TOTALESCHEMI = " + InfoDocument.TicketGroupsCount);
            stream.WriteLine("AREATOTALEPANN = " + slb_area);
            stream.WriteLine("AREATOTALEELEM = " + det_area);
            stream.WriteLine("AREATOTALEELEMREC = 0");
            stream.WriteLine("[EndParametriFDS]");
        }

        /// <summary>
        /// IDP is the running number n and the section is numbered by position within the panel;
        /// the lower corner is the detail offset in thousandths of a millimetre and the upper
        /// corner is that offset plus the size passed in.
        /// </summary>
        private void DatiElementoFDSToStream(StreamWriter stream, int n, int numPanello , CuttingDetail detail, bool turn, int dl , int dw) {
            stream.WriteLine("[StartDatiElementoFDS" + numPanello.ToString() + "]");
            stream.WriteLine("IDP = " + n);
            stream.WriteLine("RUOTATO = 0");
            stream.WriteLine("RUOTABILE = -1");
            int offsetX = (int)(detail.OffsetX.ToMillimeter * 1000);
            int offsetY = (int)(detail.OffsetY.ToMillimeter * 1000);
            // Offsets are swapped under the same turn flag the caller already applied to dl and
            // dw, keeping both corners in the same axes.
            if (turn) {
                int temp = offsetX;
                offsetX = offsetY;
                offsetY = temp;
            }
            stream.WriteLine("XANGINF = " + offsetX);
            stream.WriteLine("YANGINF = " + offsetY);
            // An offset of 10 mm gives XANGINF 10000, and with dl 600000 XANGSUP is 610000.
            offsetX += dl;
            offsetY += dw;
            stream.WriteLine("XANGSUP = " + offsetX);
            stream.WriteLine("YANGSUP = " + offsetY);
            stream.WriteLine("ELSFRIDO = 0");
            stream.WriteLine("RIFIUTATO = 0");
            stream.WriteLine("SELEZIONATO = 0");
            stream.WriteLine("MAGELEMENTO = -1");
            stream.WriteLine("TIPOSELEZIONE = 0");
            stream.WriteLine("[EndDatiElementoFDS" + numPanello.ToString() + "]");
        }

        /// <summary>
        /// Enlarge and the two values after it are fixed: no enlargement and zero sizes.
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
