using System.Collections.Generic;
using System.Data.SqlClient;
using System.Windows.Forms;
using CyteRel.Works.Assets;
using CyteRel.Works.Core;
using CyteRel.Works.Core.Financial;

namespace CyteRel.Works.Server
{
	/// <summary>
	/// Holds company data: name, bank and workplaces. The workplace list is created in the
	/// constructor and is never null.
	/// </summary>
	public sealed class Works
	{
		private string _name;
		private Bank _bank;
		private List< IWorkplace > _workplace;

		/// <summary>
		/// Initializes a new instance of the <see cref="Works"/> class.
		/// </summary>
		public Works ( )
		{
			_workplace = new List< IWorkplace > ( );
		}

		/// <summary>
		/// Gets or sets the name.
		/// </summary>
		/// <value>The name.</value>
		public string Name
		{
			get { return _name; }
			set { _name = value; }
		}

		/// <summary>
		/// Gets or sets the bank.
		/// </summary>
		/// <value>The bank.</value>
		public Bank Bank
		{
			get { return _bank; }
			set { _bank = value; }
		}

		/// <summary>
		/// Gets the workplace.
		/// </summary>
		/// <value>The workplace.</value>
		public IList< IWorkplace > Workplace
		{
			get { return _workplace; }
		}
	}
}
