/*
 * Serializable records for the task catalogue: a stored task, a catalogue entry, root and folder
 * nodes, and a set of search criteria. Only the catalogue entry has behaviour. It writes itself as
 * one CatalogNode XML element with attributes and reads the same attributes back, so both methods
 * must agree on attribute names and value formats. All fields are public, so the read-only
 * properties expose values that other code may also set directly.
 */
using System;
using System.Xml;
using CyteRel.Works.Core;
using CyteRel.Works.Core.Measures;
using System.Windows.Forms;
using static CyteRel.Works.Manufacturing.SawingSettings;
using CyteRel.Works.Workflow;
using System.Security.Policy;


namespace CyteRel.Works.Communication
{
    //Класс Задание которое хранится в базе.
    [Serializable]
    public class Task 
    {
        //Атрибуты "Задания" - имя, номер, Id, комментарий, состояние задачи, дата, длительность.
        public string _name;
        /// <summary>
        /// The number is unsigned here, matching the catalogue entry's number field.
        /// </summary>
        public uint _number;
        public Guid _id;
        public string _comment;
        public int _state; //состояние: 0-обработка незавершена;1-обработка окончательно завершена.
        public DateTime date;
        public TimeSpan _duration;
    }

    //  Описание задания в каталоге задач.
    [Serializable]
    public class CatalogNode : INodeTask
    {
        /// <summary>
        /// Emits a single CatalogNode element. Name is skipped only when it equals string.Empty,
        /// and Comment when it is null or empty. Number, ID, State, Date, Processed and Locked are
        /// always written.
        /// </summary>
        public void WriteXml(XmlWriter writer)
        {
            writer.WriteStartElement("CatalogNode");
            writer.WriteStartAttribute("Number");
            writer.WriteValue(_number);
            writer.WriteEndAttribute();
            if (_name != string.Empty)
            {
                writer.WriteStartAttribute("Name");
                writer.WriteValue(_name);
                writer.WriteEndAttribute();
            }
            writer.WriteStartAttribute("ID");
            writer.WriteValue(_id.ToString());
            writer.WriteEndAttribute();
            if (!string.IsNullOrEmpty(_comment))
            {
                writer.WriteStartAttribute("Comment");
                writer.WriteValue(_comment);
                writer.WriteEndAttribute();
            }
            writer.WriteStartAttribute("State");
            writer.WriteValue(_state);
            writer.WriteEndAttribute();
            writer.WriteStartAttribute("Date");
            // The date is stored as its tick count in text, so ReadXml can rebuild the same
            // instant with ReadContentAsLong. The DateTime kind is not part of the ticks and is
            // not kept.
            writer.WriteValue(date.Ticks.ToString());
            writer.WriteEndAttribute();
            writer.WriteStartAttribute("Processed");
            writer.WriteValue(_hasProcessed);
            writer.WriteEndAttribute();
            writer.WriteStartAttribute("Locked");
            writer.WriteValue(_locked);
            writer.WriteEndAttribute();
            writer.WriteEndElement();
            // Pushes buffered output through to the writer's target before returning.
            writer.Flush();
        }

        /// <summary>
        /// Acts only when the reader sits on a CatalogNode element. Each attribute is optional, and
        /// a missing one leaves its field unchanged, so a node without Comment keeps string.Empty.
        /// The reader is left on the last attribute it found and is not advanced past the element.
        /// </summary>
        public void ReadXml(XmlReader reader)
        {
            if (reader.Name == "CatalogNode")
            {
                // Number is parsed as a signed int and then cast to uint.
                if (reader.MoveToAttribute("Number"))
                    _number = (uint)reader.ReadContentAsInt();
                if (reader.MoveToAttribute("Name"))
                    _name = reader.ReadContentAsString();
                if (reader.MoveToAttribute("ID"))
                {
                    string sId = reader.ReadContentAsString();
                    // Throws FormatException if the ID text is not a valid GUID.
                    _id = new Guid(sId);
                }
                if (reader.MoveToAttribute("Comment"))
                    _comment = reader.ReadContentAsString();
                if (reader.MoveToAttribute("State"))
                    _state = reader.ReadContentAsInt();
                if (reader.MoveToAttribute("Date"))
                {
                    date = new DateTime(reader.ReadContentAsLong());
                }
                if (reader.MoveToAttribute("Processed"))
                    _hasProcessed = reader.ReadContentAsBoolean();
                if (reader.MoveToAttribute("Locked"))
                    _locked = reader.ReadContentAsBoolean();
            }
        }

        /// <summary>
        /// These properties are read-only views over the public fields below.
        /// </summary>
        public int State
        {
            get { return _state; }
        }

        public bool Locked
        {
            get { return _locked; }
        }

        public bool HasProcessed
        {
            get { return _hasProcessed; }
        }

        public string Comment
        {
            get { return _comment; }
        }

        public string Name
        {
            get { return _name; }
        }

        public uint NumberTask
        {
            get { return _number; }
        }

        public Guid Id
        {
            get { return _id; }
        }

        public DateTime DateTask
        {
            get { return date; }
        }

        /// <summary>
        /// Defaults to string.Empty, so WriteXml omits the Name attribute unless a name has been
        /// set.
        /// </summary>
        public string _name = string.Empty;

        // Уникальный Id.
        public Guid _id = Guid.Empty;

        // Коментарий.
        public string _comment = string.Empty;
        public uint _number;

        public int _state;//состояние 0-создано без обработки ,1-создание завершено.

        // Дата создания.
        public DateTime date;

        // Признак обработки завершен(true), нет(false).
        public bool _hasProcessed;

        // Признак блокирования задания.
        public bool _locked;
    }


    /// <summary>
    /// Объект представляющий корневую папку в каталоге задач.
    /// </summary>
    [Serializable]
    public class RootNode
    {
        public string _name;
    }

    /// <summary>
    /// Объект представляющий папку в каталоге задач.
    /// </summary>
    [Serializable]
    public class FolderNode
    {
        /// <summary>
        /// Plain serializable holder of a folder's name and number, with no behaviour.
        /// </summary>
        public string _name;
        public int _number;
    }

    /// <summary>
    /// Параметры для поиска.
    /// </summary>
    public class FindParam
    {
        #region Поля
        // Станок оцинковки кромки.
        public Guid edgeMachine = Guid.Empty;
        // Станок распиловки.
        public Guid sawMachine = Guid.Empty;
        // Полотниый материал.
        public Guid billet = Guid.Empty;
        // Фасонный материал.
        public Guid shapeMaterial = Guid.Empty;
        // Имя задачи.
        public string taskName = string.Empty;
        // Описание задачи.
        public string taskDeskription = string.Empty;

        // Метод распиловки.
        public int cuttingMethod;
        //Первый рез.
        public int firstCut;
        // Признак "С переворотами".
        public bool turns;
        // Признак "С нормализацией полос".
        public int stripes;
        // Признак "С учетом деловых остатков"
        public bool scraps;

        /// <summary>
        /// Boolean switches kept apart from the criterion values above; all of them default to
        /// false.
        /// </summary>
        public bool chkTaskName;
        public bool chkTaskDeskription;
        public bool chkSheetMaterial;
        public bool chkShapeMaterial;
        public bool chkSawMachine;
        public bool chkEdgeMachine;
        public bool chkCuttingMethod;
        public bool chkFirstCut;
        public bool chkTurns;
        public bool chkStripes;
        public bool chkScraps;

        // Признак того, что задано условие поиска по диапазону дат.
        public bool period;
        // Дата начала интервала.
        public DateTime dateFrom = DateTime.Now;
        // Дата окончания интервала.
        public DateTime dateTo = DateTime.Now;
        #endregion
    }
}
