/*
 * Describes a work centre by its name and a list of pointers to machines. ResolveReference asks
 * the resolver to fill each machine pointer, and Machines then yields each pointer's object in
 * list order.
 */
using System;
using System.Xml.Serialization;
using System.Xml.Schema;
using System.Collections.Generic;

using CyteRel.UILibrary;
using CyteRel.Works.Assets;
using WC = CyteRel.Works.Core;

namespace CyteRel.Works.Server
{
	/// <summary>
	/// Описывает рабочий центр. Хранит ссылку на станок.
	/// </summary>
	internal class Workplace : WC.NamedUniqueObject, IWorkplace
	{
        /// <summary>
        /// Конструктор по умолчанию: см. десериализацию.
        /// </summary>
        private Workplace()
		{
            // Both constructors create the machine list.
            _machines = new List<WC.GuidPtr<IMachine>>();
		}

		public Workplace(string name, Guid id)
			: base(name, id)
		{
            _machines = new List<WC.GuidPtr<IMachine>>();
		}

        public void ResolveReference(WC.IReferenceResolver resolver)
        {
            for (int i = 0; i < _machines.Count; ++i)
            {
                // Each pointer is passed to the resolver in turn; the list itself is not changed.
                resolver.ResolveReference<IMachine>(_machines[i]);
            }
        }

		public string FullName
		{
            // FullName reads the same value as Name and writes it through SetName.
            get { return Name; }
			set { base.SetName(value); }
		}

        public IEnumerable<IMachine> Machines
        {
            get
            {
                foreach(WC.GuidPtr<IMachine> ptr in _machines)
                    yield return ptr.Object;
            }

        }
        List<WC.GuidPtr<IMachine>> _machines;
    }
}
