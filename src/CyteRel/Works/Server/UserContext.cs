/*
 * Serves one client session of the manufacturing server by passing entity creation, change,
 * deletion and lookup to the server's AssetManager database. Catalogue queries walk every stored
 * object with a small actor whose Action filters, lists or counts what it sees. Each query builds
 * a new actor, hands it to Database.ForAllObjects and reads the actor's list back afterwards.
 * TestEntity imports an XML-serialized entity and checks it against stored duplicates,
 * EntityComplete creates or overwrites an entity by ID, and GetXmlStream exports one.
 * NewAddedScraps, UpdateScraps, ClearReservedScraps and ScrapsRepair keep the stored sheet scraps
 * in step with the cutting tickets of tasks.
 */
using System;
using System.Collections.Generic;
using System.Diagnostics;
using System.IO;
using System.Text;
using System.Xml;
using System.Xml.Serialization;
using CyteRel.Geometry;
using CyteRel.Remoting;
using CyteRel.Works.Assets;
using CyteRel.Works.Communication;
using CyteRel.Works.Core;
using CyteRel.Works.Core.Catalogue;
using CyteRel.Works.Core.Measures;
using CyteRel.Works.Manufacturing;
using CyteRel.Works.Server.Properties;
using CyteRel.Works.Workflow;
using CyteRel.Works.Server.Service;
using IQueueableAppearance = CyteRel.Render.IAppearance;

namespace CyteRel.Works.Server
{
	/// <summary>
	/// Marks the session class as non-user code, so a debugger with Just My Code on steps over its
	/// members. The class implements IManufactureScheduler itself, which is why
	/// ManufactureScheduler returns this.
	/// </summary>
	[DebuggerNonUserCode]
	public sealed class UserContext : ServerConnection, IUserContext, IServerConnection, IManufactureScheduler
	{
		/// <summary>
		/// Collects the IDs of manufacturing tasks whose FileLost reports true. The list comes in
		/// from outside, so the caller still holds the same reference after a copy of the struct is
		/// handed to ForAllObjects by value.
		/// </summary>
		struct LostFilesActor : IActor
		{
			public List<Guid> _tasks;
			public LostFilesActor(List<Guid> tasks) { this._tasks = tasks; }
			void IActor.Action(IUnique item)
			{
				// The hard cast throws InvalidCastException if the walk yields an item that is not
				// a ModelObject. The actors that use 'as' skip such items instead.
				ModelObject obj = (ModelObject)item;
				if (obj is IManufacturingTask)
				{
					IManufacturingTask task = (IManufacturingTask)obj;
					if (task.FileLost())
						_tasks.Add(task.ID);
				}
			}
		}
		/// <summary>
		/// Turns every ManufacturingTask into a CatalogNode for the task list; other objects are
		/// ignored.
		/// </summary>
		struct NodeListActor : IActor
		{
			internal List<CatalogNode> _list;
			public NodeListActor(List<CatalogNode> list) { this._list = list; }
			void IActor.Action(IUnique item)
			{
				ManufacturingTask task = item as ManufacturingTask;
				if (task != null)
				{
					CatalogNode node = new CatalogNode();
					node._name = task.Name;
					node._number = task.Number;
					node._comment = task.Description;
					node._id = task.ID;
					node._state = task.State;
					node.date = task.ExecutingTime;
					// Goes through the static HasProcessed, so a task whose HasProcessed getter
					// throws shows as not processed and the walk continues.
					node._hasProcessed = HasProcessed(task);
					node._locked = task.Lock;
					this._list.Add(node);
				}
			}
		}

		/// <summary>
		/// Collects each ManufacturingTask whose ID equals _taskId. Callers read only entry 0, so
		/// if several matched, the first one visited wins.
		/// </summary>
		struct FindTaskActor : IActor
		{
			internal List<ManufacturingTask> _list;
			internal Guid _taskId;
			public FindTaskActor(Guid taskId, List<ManufacturingTask> list)
			{ this._list = list; this._taskId = taskId; }
			void IActor.Action(IUnique item)
			{
				ManufacturingTask task = item as ManufacturingTask;
				if (task != null && task.ID == _taskId)
					_list.Add(task);
			}
		}

		/// <summary>
		/// Keeps only manufacturers that produce sheet material or shape material.
		/// ManufacturerActor below keeps every manufacturer.
		/// </summary>
		class ManufacturerListActor : IActor
		{
			public List<IManufacturer> _list;
			public ManufacturerListActor() { this._list = new List<IManufacturer>(); }

			void IActor.Action(IUnique item)
			{
				ModelObject obj = (ModelObject)item;
				if (obj is IManufacturer)
				{
					IManufacturer manufacturer = (IManufacturer)obj;
					if (manufacturer.Produce(SheetMaterialType.Instanse)
						|| manufacturer.Produce(ShapeMaterialType.Instanse))
						this._list.Add(manufacturer);
				}
			}
		}

		class ManufacturerActor : IActor
		{
			public List<IManufacturer> _list;
			public ManufacturerActor() { this._list = new List<IManufacturer>(); }

			void IActor.Action(IUnique item)
			{
				ModelObject obj = (ModelObject)item;
				if (obj is IManufacturer)
				{
					IManufacturer manufacturer = (IManufacturer)obj;
					this._list.Add(manufacturer);
				}
			}
		}

		class ManufacturingTaskActor : IActor
		{
			public List<IManufacturingTask> _list;
			public ManufacturingTaskActor() { this._list = new List<IManufacturingTask>(); }

			void IActor.Action(IUnique item)
			{
				ModelObject obj = (ModelObject)item;
				if (obj is IManufacturingTask)
				{
					IManufacturingTask task = (IManufacturingTask)obj;
					this._list.Add(task);
				}
			}
		}

		class EdgeCoveringMachinesActor : IActor
		{
			public List<IEdgeCoveringMachine> _list;
			public EdgeCoveringMachinesActor() { this._list = new List<IEdgeCoveringMachine>(); }

			void IActor.Action(IUnique item)
			{
				ModelObject obj = (ModelObject)item;
				if (obj is IEdgeCoveringMachine)
				{
					IEdgeCoveringMachine machine = (IEdgeCoveringMachine)obj;
					this._list.Add(machine);
				}
			}
		}

		class SawMachinesActor : IActor
		{
			public List<ISawMachine> _list;
			public SawMachinesActor() { this._list = new List<ISawMachine>(); }

			void IActor.Action(IUnique item)
			{
				// Uses 'as', so items of other types, and items that are not ModelObjects, are
				// skipped without an exception.
				ISawMachine machine = item as ISawMachine;
				if (machine != null)
					this._list.Add(machine);
			}
		}

		class ShapeBilletActor : IActor
		{
			public List<IShapeBillet> _list;
			public ShapeBilletActor() { this._list = new List<IShapeBillet>(); }

			void IActor.Action(IUnique item)
			{
				IShapeBillet billet = item as IShapeBillet;
				if (billet != null)
					this._list.Add(billet);
			}
		}

		/// <summary>
		/// An item that is both ISheetBillet and ISheetScrap is dropped, so only billets that are
		/// not scraps are returned.
		/// </summary>
		class SheetBilletActor : IActor
		{
			public List<ISheetBillet> _list;
			public SheetBilletActor() { this._list = new List<ISheetBillet>(); }

			void IActor.Action(IUnique item)
			{
				ISheetBillet billet = item as ISheetBillet;
				ISheetScrap scrap = item as ISheetScrap;
				if (billet != null && scrap == null)
					this._list.Add(billet);
			}
		}

		class SheetScrapSetActor : IActor
		{
			public List<ISheetScrap> _list;
			public SheetScrapSetActor() { this._list = new List<ISheetScrap>(); }

			void IActor.Action(IUnique item)
			{
				ISheetScrap scrap = item as ISheetScrap;
				if (scrap != null)
					this._list.Add(scrap);
			}
		}

		class DefectActor : IActor
		{
			public List<IDefect> _list;
			public DefectActor() { this._list = new List<IDefect>(); }

			void IActor.Action(IUnique item)
			{
				IDefect defect = item as IDefect;
				if (defect != null)
					this._list.Add(defect);
			}
		}

		struct NodeRootActor : IActor
		{
			internal List<RootNode> _list;
			public NodeRootActor(List<RootNode> list) { this._list = list; }
			void IActor.Action(IUnique item)
			{
				if ((ModelObject)item is IItemCatalogue)
				{
					RootNode node = new RootNode();
					_list.Add(node);
				}
			}
		}

		/// <summary>
		/// Collects the scraps cut from one billet, matched on the ID of each scrap's Billet.
		/// ScrapList uses it.
		/// </summary>
		struct ScrapListActor : IActor
		{
			public List<ISheetScrap> _scraps;
			private Guid _billetID;
			public ScrapListActor(Guid billetID)
			{
				_scraps = new List<ISheetScrap>();
				_billetID = billetID;
			}
			void IActor.Action(IUnique item)
			{
				ModelObject obj = (ModelObject)item;
				if (obj is ISheetScrap)
				{
					ISheetScrap scrap = (ISheetScrap)obj;
					if (scrap.Billet.ID == _billetID)
						this._scraps.Add(scrap);
				}  
			}
		}

		/// <summary>
		/// Collects every ISheetScrap, whatever its billet. The int argument is not read; the
		/// constructor exists to allocate the list.
		/// </summary>
		struct AllScrapListActor : IActor
		{
			public List<ISheetScrap> _scraps;

			public AllScrapListActor(int x)
			{
				_scraps = new List<ISheetScrap>();
			}
			void IActor.Action(IUnique item)
			{
				ModelObject obj = (ModelObject)item;
				if (obj is ISheetScrap)
				{
					ISheetScrap scrap = (ISheetScrap)obj;
					this._scraps.Add(scrap);
				}
			}
		}

		/// <summary>
		/// Releases every reservation on sheet scraps. A scrap with no free pieces and no positive
		/// reservation is deleted. Any other scrap has its reserved count moved into its free count
		/// through a SheetScrapModifier.
		/// </summary>
		struct ScrapClearReservedActor : IActor
		{
			private IUserContext _context;

			public ScrapClearReservedActor(IUserContext context)
			{
				_context = context;
			}
			void IActor.Action(IUnique item)
			{
				ModelObject obj = (ModelObject)item;
				if (obj is ISheetScrap)
				{
					ISheetScrap scrap = (ISheetScrap)obj;
					// Example: Free 0 and Reserved 0 deletes the scrap, and so does Free 0 with
					// Reserved -2. The error text from DeleteEntity is discarded.
					if (scrap.FreeQuantity == 0 && scrap.ReservedQuantity <= 0)
					{
						string error = string.Empty;
						_context.DeleteEntity(scrap, out error);
						return;
					}
					// The modifier copies wane, dimension and comment unchanged, so only the two
					// quantities differ from the stored scrap.
					SheetScrapModifier modifier = new SheetScrapModifier(_context, scrap.ID);
					modifier.Wane = scrap.Wane;
					modifier._dimension = scrap.Dimension;
					// A negative reservation is first clamped to 0 on the live scrap, so it cannot
					// subtract from the free count. Free 2 with Reserved -1 gives free 2, not 1.
					// Free 2 with Reserved 3 gives free 5 and reserved 0.
					if (scrap.ReservedQuantity < 0)
						scrap.ReservedQuantity = 0;
					modifier._freeQuantity = scrap.FreeQuantity + scrap.ReservedQuantity;
					modifier._reservedQuantity = 0;
					modifier._comment = scrap.Comment;
					_context.ModifyEntity(scrap.ID, modifier);
				}
			}
		}

		class TextureActor : IActor
		{
			public List<ITexture> _list;
			public TextureActor() { this._list = new List<ITexture>(); }

			void IActor.Action(IUnique item)
			{
				ModelObject obj = (ModelObject)item;
				// Matches on the concrete Texture class, not on the ITexture interface.
				if (obj is Texture)
				{
					Texture texture = (Texture)obj;
					this._list.Add(texture);
				}
			}
		}

		class AppearanceActor : IActor
		{
			public List<IQueueableAppearance> _list;
			public AppearanceActor() { this._list = new List<IQueueableAppearance>(); }

			void IActor.Action(IUnique item)
			{
				ModelObject obj = (ModelObject)item;
				if (obj is IQueueableAppearance)
				{
					IQueueableAppearance appearance = (IQueueableAppearance)obj;
					this._list.Add(appearance);
				}
			}
		}

		class PhysicalMaterialActor : IActor
		{
			public List<IPhysicalMaterial> _list;
			public PhysicalMaterialActor() { this._list = new List<IPhysicalMaterial>(); }

			void IActor.Action(IUnique item)
			{
				ModelObject obj = (ModelObject)item;
				if (obj is IPhysicalMaterial)
				{
					IPhysicalMaterial material = (IPhysicalMaterial)obj;
					this._list.Add(material);
				}
			}
		}

		class SheetMaterialActor : IActor
		{
			public List<ISheetMaterial> _list;
			public SheetMaterialActor() { this._list = new List<ISheetMaterial>(); }

			void IActor.Action(IUnique item)
			{
				ModelObject obj = (ModelObject)item;
				if (obj is ISheetMaterial)
				{
					ISheetMaterial material = (ISheetMaterial)obj;
					this._list.Add(material);
				}
			}
		}

		class ShapeMaterialActor : IActor
		{
			public List<IShapeMaterial> _list;
			public ShapeMaterialActor() { this._list = new List<IShapeMaterial>(); }

			void IActor.Action(IUnique item)
			{
				ModelObject obj = (ModelObject)item;
				if (obj is IShapeMaterial)
				{
					IShapeMaterial material = (IShapeMaterial)obj;
					this._list.Add(material);
				}
			}
		}

		/// <summary>
		/// Finds sheet billets that match the given one on three points: the material mappingName
		/// equals the given billet's material Name, the material thickness is the same, and the
		/// dimension is equal. For a scrap, its parent billet's dimension is compared, so scraps
		/// cut from sheets of that size are listed along with the sheets.
		/// </summary>
		struct BcadPathActor : IActor
		{
			public List<ISheetBillet> _list;
			public ISheetBillet _billet;
			private string mappingName;
			public BcadPathActor(ISheetBillet billet)
			{
				_list = new List<ISheetBillet>();
				_billet = billet;
				// Read once in the constructor, so every visited billet is compared with the same
				// string.
				mappingName = billet.Material.Name;
			}
			void IActor.Action(IUnique item)
			{
				ModelObject obj = (ModelObject)item;
				if (obj is ISheetBillet)
				{
					ISheetBillet billet = (ISheetBillet)obj;
					if (mappingName == billet.Material.mappingName && _billet.MaterialThickness == billet.MaterialThickness)
					{
						SquareDimension dim = billet.Dimension;
						// IsScrap is taken to mean the item also implements ISheetScrap; otherwise
						// the cast throws.
						if (billet.IsScrap)
							dim = ((ISheetScrap)billet).Billet.Dimension;
						if (_billet.Dimension == dim)
							this._list.Add(billet);
					}
				}
			}
		}

		/// <summary>
		/// Finds shape materials whose mappingName equals the Name of the given material. The given
		/// material is listed only if its own mappingName equals its Name.
		/// </summary>
		struct EdgeMaterialActor : IActor
		{
			public List<IShapeMaterial> _list;
			public IShapeMaterial _material;
			private string mappingName;
			public EdgeMaterialActor(IShapeMaterial material)
			{
				_list = new List<IShapeMaterial>();
				_material = material;
				mappingName = material.Name;
			}
			void IActor.Action(IUnique item)
			{
				ModelObject obj = (ModelObject)item;
				if (obj is IShapeMaterial)
				{
					IShapeMaterial material = (IShapeMaterial)obj;
					if (mappingName == material.mappingName)
						this._list.Add(material);
				}
			}
		}

		/// <summary>
		/// Lists the tasks that use a given edge material. Each line reads TaskString, then the
		/// task name, a dash and the execution date, which ToShortDateString writes in the current
		/// culture's short date pattern. The billet, material and machine search actors below build
		/// the same kind of line.
		/// </summary>
		struct EdgeSearchActor : IActor
		{
			private Guid _edgeID;
			public List<string> _tasks;
			public EdgeSearchActor(Guid edgeID)
			{
				_tasks = new List<string>();
				_edgeID = edgeID;
			}
			void IActor.Action(IUnique item)
			{
				ModelObject obj = (ModelObject)item;
				if (obj is IManufacturingTask)
				{
					IManufacturingTask task = (IManufacturingTask)obj;
					if (task.ContainEdge(_edgeID))
					{
						string taskrep = string.Format("{0} {1} - {2}", Strings.TaskString, task.Name, task.ExecutingTime.ToShortDateString());
						this._tasks.Add(taskrep);
					}
				}
			}
		}
		
		struct BilletSearchActor : IActor
		{
			private Guid _billetID;
			public List<string> _tasks;
			public BilletSearchActor(Guid billetID)
			{
				_tasks = new List<string>();
				_billetID = billetID;
			}
			void IActor.Action(IUnique item)
			{
				ModelObject obj = (ModelObject)item;
				if (obj is IManufacturingTask)
				{
					IManufacturingTask task = (IManufacturingTask)obj;
					if (task.ContainBillet(_billetID))
					{
						string taskrep = string.Format("{0} {1} - {2}", Strings.TaskString, task.Name, task.ExecutingTime.ToShortDateString());
						this._tasks.Add(taskrep);
					}
				}
			}
		}

		/// <summary>
		/// Lists the tasks that contain a scrap. With activeOnly set, tasks in state 3 are skipped;
		/// GetFolderNode pairs that number with the accomplished-task folder.
		/// </summary>
		struct ScrapSearchActor : IActor
		{
			private Guid _scrapID;
			public List<string> _tasks;
			private bool _activeOnly;
			public ScrapSearchActor(Guid scrapID, bool activeOnly)
			{
				_tasks = new List<string>();
				_scrapID = scrapID;
				_activeOnly = activeOnly;
			}
			void IActor.Action(IUnique item)
			{
				ModelObject obj = (ModelObject)item;
				if (obj is IManufacturingTask)
				{
					IManufacturingTask task = (IManufacturingTask)obj;
					if (_activeOnly && task.State == 3)
						return;
					if (task.ContainScrap(_scrapID))
					{
						string taskrep = string.Format("{0} {1} - {2}", Strings.TaskString, task.Name, task.ExecutingTime.ToShortDateString());
						this._tasks.Add(taskrep);
					}
				}
			}
		}

		/// <summary>
		/// Sums how many times tasks not in state 3 use a scrap. The total sits in a one-element
		/// array rather than an int field: ForAllObjects gets the struct by value, so an int field
		/// in that copy would not come back to the caller. Example: active tasks using the scrap 2
		/// and 1 times, plus a state-3 task using it 4 times, give 3.
		/// </summary>
		struct ScrapCountSearchActor : IActor
		{
			public Guid _scrapID;
			public int[] _counts;
			public ScrapCountSearchActor(Guid scrapID)
			{
				_counts = new int[1];
				_counts[0] = 0;
				_scrapID = scrapID;
			}
			void IActor.Action(IUnique item)
			{
				ModelObject obj = (ModelObject)item;
				if (obj is IManufacturingTask)
				{
					IManufacturingTask task = (IManufacturingTask)obj;
					if (task.State == 3)
						return;
					int n = task.CountScrap(_scrapID);
					// Zero or negative counts from CountScrap add nothing.
					if (n > 0)
						this._counts[0] += n;
				}
			}
		}

		/// <summary>
		/// Lists the tasks whose ContainMaterial reports the given material ID.
		/// </summary>
		struct MaterialSearchActor : IActor
		{
			private Guid _materialID;
			public List<string> _tasks;
			public MaterialSearchActor(Guid materialID)
			{
				_tasks = new List<string>();
				_materialID = materialID;
			}
			void IActor.Action(IUnique item)
			{
				ModelObject obj = (ModelObject)item;
				if (obj is IManufacturingTask)
				{
					IManufacturingTask task = (IManufacturingTask)obj;
					if (task.ContainMaterial(_materialID))
					{
						string taskrep = string.Format("{0} {1} - {2}", Strings.TaskString, task.Name, task.ExecutingTime.ToShortDateString());
						this._tasks.Add(taskrep);
					}
				}
			}
		}
		
		/// <summary>
		/// Lists the tasks that use the given edge covering machine.
		/// </summary>
		struct EdgeCoveringMachineActor : IActor
		{
			private Guid _machineID;
			public List<string> _tasks;
			public EdgeCoveringMachineActor(Guid machineID)
			{
				_tasks = new List<string>();
				_machineID = machineID;
			}
			void IActor.Action(IUnique item)
			{
				ModelObject obj = (ModelObject)item;
				if (obj is IManufacturingTask)
				{
					IManufacturingTask task = (IManufacturingTask)obj;
					if (task.ContainEdgeCoveringMachine(_machineID))
					{
						string taskrep = string.Format("{0} {1} - {2}", Strings.TaskString, task.Name, task.ExecutingTime.ToShortDateString());
						this._tasks.Add(taskrep);
					}
				}
			}
		}
		
		/// <summary>
		/// Lists the tasks that use the given sawing machine.
		/// </summary>
		struct SawingMachineActor : IActor
		{
			private Guid _machineID;
			public List<string> _tasks;
			public SawingMachineActor(Guid machineID)
			{
				_tasks = new List<string>();
				_machineID = machineID;
			}
			void IActor.Action(IUnique item)
			{
				ModelObject obj = (ModelObject)item;
				if (obj is IManufacturingTask)
				{
					IManufacturingTask task = (IManufacturingTask)obj;
					if (task.ContainSawingMachine(_machineID))
					{
						string taskrep = string.Format("{0} {1} - {2}", Strings.TaskString, task.Name, task.ExecutingTime.ToShortDateString());
						this._tasks.Add(taskrep);
					}
				}
			}
		}

		/// <summary>
		/// Wraps a client view so that CheckVisible is applied before the wrapped view judges an
		/// object or builds an observer for it. Update calls pass straight through.
		/// </summary>
		private class ViewRouter : IMvcView
		{
			private readonly IMvcView _view;
			private readonly UserContext _context;

			public ViewRouter(UserContext context, IMvcView view)
			{ _view = view; _context = context; }

			void IMvcView.MvUpdateView(UpdateCode code)
			{ _view.MvUpdateView(code); }

			void IMvcView.OnMvUpdate(Observer observer, UpdateCode ns)
			{ _view.OnMvUpdate(observer, ns); }

			bool IMvcView.IsSuitable(ModelObject obj)
			{ return _context.CheckVisible(obj) && _view.IsSuitable(obj); }

			Observer IMvcView.CreateObserverFor(ModelObject obj)
			{
				// IsSuitable applies the same visibility test, so a caller that checks it first
				// never reaches this throw.
				if (!_context.CheckVisible(obj))
					throw new InvalidOperationException("NOLOC: Invisible object.");
				return _view.CreateObserverFor(obj);
			}
		}

		/// <summary>
		/// Wraps a catalogue that GetCatalogue hands out. Every interface member forwards to the
		/// wrapped catalogue, including setting the default name resolver.
		/// </summary>
		[Serializable]
		public class CatalogueRouter : IItemCatalogue
		{
			private readonly UserContext _context;
			private readonly IItemCatalogue _catalogue;
			public CatalogueRouter(UserContext context, IItemCatalogue catalogue)
			{ _context = context; _catalogue = catalogue; }

			Model IItemCatalogue.Model { get { return _catalogue.Model; } }
			string IItemCatalogue.SchemaName { get { return _catalogue.SchemaName; } }

			ICatalogueFolder IItemCatalogue.GetFolder(Guid typeId)
			{
				return _catalogue.GetFolder(typeId);
			}

			INameResolver IItemCatalogue.DefaultNameResolver
			{
				get { return _catalogue.DefaultNameResolver;}
				set { _catalogue.DefaultNameResolver = value; }
			}
		}

		/// <summary>
		/// Read through AssetManager() by the import methods, which pass it to the Resolve method
		/// of each deserialized entity.
		/// </summary>
		public IReferenceResolver _assetManager;

		public IReferenceResolver AssetManager() { return this._assetManager; }

		/// <summary>
		/// Views added through AttachView(IMvcView), kept so that Close can detach each one from
		/// the database.
		/// </summary>
		private List<IMvcView> _registeredViews;

		/// <summary>
		/// Session gate. It starts at 1170, and CreateEntity, ModifyEntity and ResetEntity do
		/// nothing unless it still equals 1170. ValidateConnection replaces it with any code the
		/// caller gives.
		/// </summary>
		private int _state;

		internal UserContext(ICredential credential)
			: base(credential)
		{
			_state = 1170;
			_registeredViews = new List<IMvcView>();
		}

		public override void Close()
		{
			// Always detaches index 0, because DetachView removes that view from the list. The
			// loop ends once the list is empty.
			while (_registeredViews.Count > 0)
				DetachView(_registeredViews[0]);
			base.Close();
		}

		/// <summary>
		/// Permission hook used by the create, delete, verify, modify and reset paths; as written
		/// it grants every request.
		/// </summary>
		private bool IsAllowed()
		{
			return true;
		}

		private AssetManager Database
		{
			// Every database call goes through this cast of the connection's server. A server of
			// another type raises InvalidCastException on first use.
			get { return ((CyteRel.Works.Server.Service.Server)this._server).Database; }
		}

		public bool IsRegistered(IUnique entity)
		{
			return this.Database.IsRegistered(entity);
		}
		///<summary> Устанавливает, в какой базе (Бриф\Работник) проводить операции </summary>
		public bool IsServer
		{
			// Both accessors go to the database's RegistrarStorage, so the flag lives in that
			// storage and not in this session.
			get { return this.Database.RegistrarStorage._isServer; }
			set { this.Database.RegistrarStorage._isServer = value; }
		}

		public uint TaskNumber
		{
			get { return this.Database.RegistrarStorage._taskNumber; }
			// Writes go through SetTaskNumber, while reads take _taskNumber directly.
			set { this.Database.RegistrarStorage.SetTaskNumber(value); }
		}

		public bool MemoryOnlyUpdate
		{
			// Like IsServer and TaskNumber, these flags are kept on the database's
			// RegistrarStorage. CreateEntity and DeleteEntity set IsModifyed.
			get { return this.Database.RegistrarStorage.MemoryOnlyUpdate; }
			set { this.Database.RegistrarStorage.MemoryOnlyUpdate = value; }
		}

		public bool IsModifyed
		{
			get { return this.Database.RegistrarStorage.IsModifyed; }
			set { this.Database.RegistrarStorage.IsModifyed = value; }
		}

		public bool InMassUpdate
		{
			get { return this.Database.RegistrarStorage.InMassUpdate; }
			set { this.Database.RegistrarStorage.InMassUpdate = value; }
		}
		
		public void CreateEntity(IUnique entity)
		{
			// Silently ignored when the gate is not 1170: the caller gets no error and the entity
			// is not registered.
			if (_state != 1170)
				return;			
			if(!IsAllowed())
				throw new ErrorException(string.Format(Strings.PermissionError, Strings.ActionCreate));
			this.Database.RegisterEntity(entity);
			// Set only after RegisterEntity returns; if registration throws, the flag stays as it
			// was.
			this.IsModifyed = true;
		}
		
		public bool DeleteEntity(IUnique entity, out string error)
		{
			error = string.Empty;
			if (!IsAllowed())
			{
				error = string.Format(Strings.PermissionError, Strings.ActionDelete);
				return false;
			}
			// Set before the attempt, so storage is marked modified even when unregistering fails.
			this.IsModifyed = true;
			try
			{
				this.Database.UnregisterEntity(entity);
				return true;
			}
			catch (MessageException ex)
			{
				// A MessageException still counts as a finished delete. Its text goes to error
				// unless the exception is marked SystemPrivate, in which case error stays empty.
				if (!ex.SystemPrivate)
					error = ex.Message;
				return true;
			}
			catch (ErrorException ex) { error = ex.Message; }
			return false;
		}
		
		public void VerifyEntity(IUnique entity, out string error)
		{
			// Unlike DeleteEntity, a refused permission throws ErrorException here instead of
			// filling error.
			if (!IsAllowed())
				throw new ErrorException(string.Format(Strings.PermissionError, Strings.ActionDelete));
			error = this.Database.VerifyItem(entity);
		}
		
		public bool ModifyEntity(Guid EntityId, IModifier modifier, string saveTaskFilename, List<string> taskMaterials)
		{
			if (_state != 1170)
				return false;
			// Short-circuits, so Database.ModifyEntity runs only when IsAllowed passes, and its
			// result is returned as it is.
			return IsAllowed() && this.Database.ModifyEntity(EntityId, modifier, saveTaskFilename, taskMaterials);
		}

		public bool ModifyEntity(Guid EntityId, IModifier modifier)
		{
			// Passes an empty task file name and a null material list, and goes through the same
			// gate.
			return this.ModifyEntity(EntityId, modifier, string.Empty, null);
		}
		
		public void ResetEntity(Guid EntityId)
		{
			if (_state != 1170)
				return;
			
			if (this.IsAllowed())
			{
				this.Database.ResetEntity(EntityId);
			}
		}
		
		public T GetObject<T>(Guid EntityId) where T : IUnique
		{
			// These three lookups skip both the _state gate and IsAllowed and go straight to the
			// database.
			return this.Database.GetObject<T>(EntityId);
		}
		
		public bool ObjectExist<T>(Guid EntityId) where T : IUnique
		{
			return this.Database.ObjectExist<T>(EntityId);
		}
		
		public bool Is<T>(Guid EntityId) where T : IUnique
		{
			return this.Database.Is<T>(EntityId);
		}

		public bool FindInTasks(IUnique item, ref List<string> tasks, bool activeOnly)
		{
			// A null item returns false and leaves tasks as it came in. An item of a type not
			// listed below does the same.
			if (item == null)
				return false;
			if (item is IShapeMaterial)
			{
				tasks = EdgeInTasks(item.ID);
				return tasks != null && tasks.Count > 0;
			}
			// Scraps are tested before billets: an item can be both ISheetScrap and ISheetBillet,
			// as SheetBilletActor's filter shows, and the first branch that matches wins.
			if (item is ISheetScrap)
			{
				// Only this branch passes activeOnly on; it replaces the caller's list with a new
				// one.
				tasks = ScrapsInTasks(item.ID, activeOnly);
				return tasks != null && tasks.Count > 0;
			}
			if (item is ISheetBillet)
			{
				tasks = ScrapsInTasks(item.ID, false);
				return tasks != null && tasks.Count > 0;
			}
			if (item is ISheetMaterial)
			{
				tasks = MaterialInTasks(item.ID);
				return tasks != null && tasks.Count > 0;
			}
			if (item is IEdgeCoveringMachine)
			{
				tasks = EdgeCoveringMachineInTasks(item.ID);
				return tasks != null && tasks.Count > 0;
			}
			if (item is ISawMachine)
			{
				tasks = SawingMachineInTasks(item.ID);
				return tasks != null && tasks.Count > 0;
			}
			return false;
		}

		public List<Guid> TestForLostFiles()
		{
			return IsLostFiles();
		}

		public List<Guid> IsLostFiles()
		{
			// Walks every stored object once. An empty list means no task reported a lost file.
			List<Guid> tasks = new List<Guid>();
			LostFilesActor actor = new LostFilesActor(tasks);
			this.Database.ForAllObjects(actor);
			return tasks;
		}

		public void ValidateConnection(int code)
		{
			// Any value is stored. Anything other than 1170 turns off CreateEntity, ModifyEntity
			// and ResetEntity for this session.
			_state = code;
		}
		
		public IEnumerable<INamed> GetNamedItems(string category)
		{
			return this.Database.NamedStorageFor(category);
		}

		public void AttachView(IMvcView view)
		{
			// Registers the view with the database for updates and keeps it so Close can detach
			// it.
			this.Database.AddMvView(view);
			_registeredViews.Add(view);
		}

		public void DetachView(IMvcView view)
		{
			this.Database.DelMvView(view);
			_registeredViews.Remove(view);
		}

		public void UpdateView(IMvcView view)
		{
			this.Database.ChkMvView(view);
		}

		private bool CheckVisible(ModelObject obj)
		{
			// Visibility filter used by ViewRouter; as written it accepts every object.
			return true;
		}

		public void AttachView(Model model, IMvcView view)
		{
			// Attaches the view to the given model only and does not add it to _registeredViews,
			// so Close does not detach it.
			model.AddMvView(view);
		}

		public void UpdateView(Model model, IMvcView view)
		{
			model.ChkMvView(view);
		}

		public IItemCatalogue GetCatalogue(string name)
		{
			// Wraps the named catalogue in a CatalogueRouter tied to this session.
			IItemCatalogue items = this.Database.GetCatalogue(name);
			return new CatalogueRouter(this, items);
		}

		public List<FolderNode> GetFolderNode(string name)
		{
			// Returns the same list whatever the name: states 0, 1 and 3 with their display
			// strings, and no folder numbered 2.
			List<FolderNode> listNode = new List<FolderNode>();
			FolderNode node = new FolderNode();
			node._name = Strings.NewTaskState; node._number = 0;
			listNode.Add(node);
			node = new FolderNode();
			node._name = Strings.ScheduledTaskState; node._number = 1;
			listNode.Add(node);
			node = new FolderNode();
			node._name = Strings.AccomplishedTaskState; node._number = 3;
			listNode.Add(node);
			return listNode;
		}

		public static bool HasProcessed(IManufacturingTask task)
		{
			// Any exception from the task's HasProcessed getter is swallowed and reported as
			// false.
			try { return task.HasProcessed; }
			catch { }
			return false;
		}
		
		public List<CatalogNode> GetListNode(string name)
		{
			// One CatalogNode per ManufacturingTask, in the order ForAllObjects visits them.
			List<CatalogNode> listNode = new List<CatalogNode>();
			NodeListActor actor = new NodeListActor(listNode);
			this.Database.ForAllObjects(actor);
			return listNode;
		}
		
		public MemoryStream GetOperation(Guid taskID, Guid opID)
		{
			// Exports the info document of one sawing operation. It returns null when the task is
			// not found, no sawing operation has opID, or the document cannot be saved as
			// PDM.IPersistent.
			List<ManufacturingTask> tasks = new List<ManufacturingTask>();
			FindTaskActor actor = new FindTaskActor(taskID, tasks);
			Database.ForAllObjects(actor);
			if (tasks.Count == 0)
				return null;
			ManufacturingTask task = tasks[0];
			// Sawing operations are addressed by index from 0 to count-1. A lookup that throws at
			// one index is swallowed and that index is skipped.
			uint count = task.GetOperationCount<ISawing>();
			for (uint i = 0; i < count; i++)
			{
				ITechnologicalOperation operation = null;
				try { operation = task.GetOperation<ISawing>(i).Operation; }
				catch (Exception) { }
				if (operation != null && operation.ID == opID && operation is ISawing)
				{
					ISawingInfoDoc doc = ((ISawing)operation).InfoDocument;
					if (doc is PDM.IPersistent)
					{
						PDM.IPersistent pdoc = doc as PDM.IPersistent;
						MemoryStream stream = new MemoryStream();
						// The document is saved into a new MemoryStream, which the caller
						// receives.
						pdoc.Save(stream);
						return stream;
					}
				}
			}
			return null;
		}

		public IManufacturingTask GetManufacturingTask(Guid taskId)
		{
			// Linear search over every stored object; returns null when no ManufacturingTask has
			// the ID.
			List<ManufacturingTask> tasks = new List<ManufacturingTask>();
			FindTaskActor actor = new FindTaskActor(taskId, tasks);
			Database.ForAllObjects(actor);
			if (tasks.Count == 0)
				return null;
			return tasks[0];
		}

		public bool TaskLockChange(Guid taskId, bool locked, Guid user)
		{
			try
			{
				// Sets the lock flag and its owner directly on the task object, not through
				// ModifyEntity, so neither the _state gate nor IsModifyed is involved.
				ManufacturingTask task = (ManufacturingTask)GetManufacturingTask(taskId);
				if (task == null)
					return false;
				task.Lock = locked;
				// Unlocking clears the owner to Guid.Empty whatever user is passed.
				if (locked)
					task.LockUserGuid = user;
				else
					task.LockUserGuid = Guid.Empty;
				return true;
			}
			catch (Exception) { return false; }
		}

		public List<Guid[]> GetTask(Guid taskId)
		{
			// Each entry holds three IDs in a fixed order: [0] the workflow operation, [1] the
			// sawing operation, [2] its info document. An unknown task gives an empty list.
			List<Guid[]> result = new List<Guid[]>();
			ManufacturingTask task = (ManufacturingTask)GetManufacturingTask(taskId);
			if (task == null)
				return result;
			uint count = task.GetOperationCount<ISawing>();
			for (uint i = 0; i < count; i++)
			{
				ISawing operation = null;
				IWorkflowOperation wop = null;
				try
				{
					wop = task.GetOperation<ISawing>(i);
					operation = (ISawing)wop.Operation;
				}
				catch (Exception) { }
				// Indices where the lookup threw or the operation is not an ISawing add no entry.
				if (operation != null && wop != null)
				{
					Guid[] resultitems = new Guid[3];
					resultitems[0] = wop.ID; resultitems[1] = operation.ID; resultitems[2] = operation.InfoDocument.ID;
					result.Add(resultitems);
				}
			}
			return result;
		}

		public bool ModifyTaskState(Guid taskID, int newState)
		{
			// Writes State on the live task object, bypassing ModifyEntity, the _state gate and
			// IsModifyed; any int is accepted.
			List<ManufacturingTask> tasks = new List<ManufacturingTask>();
			FindTaskActor actor = new FindTaskActor(taskID, tasks);
			Database.ForAllObjects(actor);
			if (tasks.Count == 0)
				return false;
			tasks[0].State = newState;
			return true;
		}

		public List<IManufacturer> MaterialManufacturerList()
		{
			// Only makers of sheet or shape material; ManufacturerList returns every manufacturer.
			ManufacturerListActor actor = new ManufacturerListActor();
			Database.ForAllObjects(actor);
			return actor._list;
		}

		public List<IManufacturer> ManufacturerList()
		{
			ManufacturerActor actor = new ManufacturerActor();
			Database.ForAllObjects(actor);
			return actor._list;
		}

		public List<IManufacturingTask> TaskList()
		{
			ManufacturingTaskActor actor = new ManufacturingTaskActor();
			Database.ForAllObjects(actor);
			return actor._list;
		}

		public List<IEdgeCoveringMachine> EdgeCoveringMachines()
		{
			EdgeCoveringMachinesActor actor = new EdgeCoveringMachinesActor();
			Database.ForAllObjects(actor);
			return actor._list;
		}

		public List<ISawMachine> SawMachines()
		{
			SawMachinesActor actor = new SawMachinesActor();
			Database.ForAllObjects(actor);
			return actor._list;
		}

		public List<IShapeBillet> ShapeBillets()
		{
			ShapeBilletActor actor = new ShapeBilletActor();
			Database.ForAllObjects(actor);
			return actor._list;
		}

		public List<ISheetBillet> SheetBillets()
		{
			// Leaves out items that are also sheet scraps; SheetScraps returns those.
			SheetBilletActor actor = new SheetBilletActor();
			Database.ForAllObjects(actor);
			return actor._list;
		}

		public List<ISheetScrap> SheetScraps()
		{
			SheetScrapSetActor actor = new SheetScrapSetActor();
			Database.ForAllObjects(actor);
			return actor._list;
		}

		public List<IDefect> Defects()
		{
			DefectActor actor = new DefectActor();
			Database.ForAllObjects(actor);
			return actor._list;
		}

		public RootNode GetRootNode(string name)
		{
			return new RootNode();
		}

		/// <summary>
		/// The session implements IManufactureScheduler, so this returns the same object.
		/// </summary>
		public IManufactureScheduler ManufactureScheduler { get { return this; } }

		public IManufacturingTask CreateNewTask()
		{
			// The task returned here is not stored until it is passed to CreateEntity.
			return new ManufacturingTask();
		}

		/// <summary>
		/// Same cast as Database, so a server of another type throws InvalidCastException.
		/// </summary>
		public IDatabaseAdministrator ServerAdministrator { get { return (CyteRel.Works.Server.Service.Server)this._server; } }

		public void ClearReservedScraps()
		{
			// Deletes used-up scraps and moves every other scrap's reservation back to its free
			// count; see ScrapClearReservedActor.
			ScrapClearReservedActor actor = new ScrapClearReservedActor(this);
			Database.ForAllObjects(actor);
		}

		public List<ISheetScrap> ScrapList(Guid billetID)
		{
			// Scraps whose Billet has the given ID, in walk order.
			ScrapListActor actor = new ScrapListActor(billetID);
			Database.ForAllObjects(actor);
			return actor._scraps;
		}

		public List<ISheetScrap> AllScrapList()
		{
			AllScrapListActor actor = new AllScrapListActor(0);
			Database.ForAllObjects(actor);
			return actor._scraps;
		}

		public List<ITexture> TextureList()
		{
			TextureActor actor = new TextureActor();
			Database.ForAllObjects(actor);
			return actor._list;
		}

		public List<IQueueableAppearance> AppearanceList()
		{
			AppearanceActor actor = new AppearanceActor();
			Database.ForAllObjects(actor);
			return actor._list;
		}

		public List<IPhysicalMaterial> PhysicalMaterials()
		{
			PhysicalMaterialActor actor = new PhysicalMaterialActor();
			Database.ForAllObjects(actor);
			return actor._list;
		}

		public List<ISheetMaterial> SheetMaterials()
		{
			SheetMaterialActor actor = new SheetMaterialActor();
			Database.ForAllObjects(actor);
			return actor._list;
		}

		public List<IShapeMaterial> ShapeMaterials()
		{
			ShapeMaterialActor actor = new ShapeMaterialActor();
			Database.ForAllObjects(actor);
			return actor._list;
		}

		public string ScrapsRepair()
		{
			// Recomputes each scrap's reserved count from the tasks and returns a report of the
			// scraps it changed.
			StringBuilder retRes = new StringBuilder();
			List<ISheetScrap> scraps = AllScrapList();
			for (int i = 0; i < scraps.Count; i++)
			{
				ISheetScrap scrap = scraps[i];
				// Each call walks every stored object again, so the cost grows with the number of
				// scraps times the number of stored objects. Tasks in state 3 are not counted.
				int countInTasks = ScrapsCountInTasks(scrap.ID);
				// Example: ReservedQuantity is 2 but active tasks use the scrap once, so reserved
				// becomes 1. Free quantity, wane, dimension and comment are kept.
				if (countInTasks != scrap.ReservedQuantity)
				{
					SheetScrapModifier modifier = new SheetScrapModifier(this, scrap.ID);
					modifier.Wane = scrap.Wane;
					modifier._dimension = scrap.Dimension;
					modifier._freeQuantity = scrap.FreeQuantity;
					modifier._reservedQuantity = countInTasks;
					modifier._comment = scrap.Comment;
					ModifyEntity(scrap.ID, modifier);
					// One report line per corrected scrap: ListString, material name, billet
					// dimension in millimetres with format I, ScrapString, then the scrap
					// dimension with format C. The result is empty when nothing needed changing.
					var report = string.Format("{0} {1} {2} {3} {4}", Strings.ListString, scrap.Material.Name,
						scrap.Billet.Dimension.ToString(MeasureSystem.Millimeter, "I"), Strings.ScrapString, scrap.Dimension.ToString(MeasureSystem.Millimeter, "C"));
					retRes.AppendLine(report);
				}
			}
			return retRes.ToString();
		}

		public List<ISheetBillet> BilletList(ISheetBillet billet)
		{
			// Billets and scraps that match the given billet on material mapping name, thickness
			// and sheet size; see BcadPathActor.
			BcadPathActor actor = new BcadPathActor(billet);
			Database.ForAllObjects(actor);
			return actor._list;
		}

		public List<IShapeMaterial> EdgeList(IShapeMaterial edgeMaterial)
		{
			// Shape materials whose mappingName equals the given material's Name.
			EdgeMaterialActor actor = new EdgeMaterialActor(edgeMaterial);
			Database.ForAllObjects(actor);
			return actor._list;
		}

		public List<string> EdgeInTasks(Guid edgeID)
		{
			// Each search below walks every stored object and returns one formatted line per
			// matching task, or an empty list.
			EdgeSearchActor actor = new EdgeSearchActor(edgeID);
			Database.ForAllObjects(actor);
			return actor._tasks;
		}
		public List<string> BilletsInTasks(Guid billetID)
		{
			BilletSearchActor actor = new BilletSearchActor(billetID);
			Database.ForAllObjects(actor);
			return actor._tasks;
		}
		public List<string> ScrapsInTasks(Guid scrapID, bool activeOnly)
		{
			ScrapSearchActor actor = new ScrapSearchActor(scrapID, activeOnly);
			Database.ForAllObjects(actor);
			return actor._tasks;
		}

		public int ScrapsCountInTasks(Guid scrapID)
		{
			// Total uses of the scrap across tasks not in state 3; see ScrapCountSearchActor.
			ScrapCountSearchActor actor = new ScrapCountSearchActor(scrapID);
			Database.ForAllObjects(actor);
			return actor._counts[0];
		}

		public List<string> MaterialInTasks(Guid materialID)
		{
			MaterialSearchActor actor = new MaterialSearchActor(materialID);
			Database.ForAllObjects(actor);
			return actor._tasks;
		}

		public List<string> EdgeCoveringMachineInTasks(Guid machineID)
		{
			EdgeCoveringMachineActor actor = new EdgeCoveringMachineActor(machineID);
			Database.ForAllObjects(actor);
			return actor._tasks;
		}

		public List<string> SawingMachineInTasks(Guid machineID)
		{
			SawingMachineActor actor = new SawingMachineActor(machineID);
			Database.ForAllObjects(actor);
			return actor._tasks;
		}

		public string GetLog(Guid entity, Guid type)
		{
			// Builds a log line made of a type label and the entity's name.
			string log = string.Empty;
			if (type == EntitiesGuid.Texture)
				log = "Texture";
			else if (type == EntitiesGuid.Appearance)
				log = "Appearance";
			else if (type == EntitiesGuid.Manufacturer)
				log = "Manufacturer";
			else if (type == EntitiesGuid.PhysicalMaterial)
				log = "PhysicalMaterial";
			else if (type == EntitiesGuid.ShapeMaterial)
				log = "ShapeMaterial";
			else if (type == EntitiesGuid.SheetMaterial)
				log = "SheetMaterial";
			else if (type == EntitiesGuid.EdgeCoveringMachine)
				log = "EdgeCoveringMachine";
			else if (type == EntitiesGuid.SawMachine)
				log = "SawMachine";
			if (type == EntitiesGuid.ShapeBilletType)
				log = "ShapeBillet";
			if (type == EntitiesGuid.SheetBilletType)
				log = "SheetBillet";
			if (type == EntitiesGuid.SheetScrapType)
				log = "SheetScrap";
			if (type == EntitiesGuid.DefectType)
				log = "Defect";

			// The object is fetched as IUnique whatever the type, and one that is not INamed is
			// logged as noname. Example: a sheet material named Oak gives 'SheetMaterial Oak'; an
			// unmatched type gives ' Oak' with a leading space.
			INamed named = GetObject<IUnique>(entity) as INamed;
			string name = "noname";
			if (named != null)
				name = named.Name;
			log += " "; log += name;
			return log;
		}
		
	/// <summary> Возвращает Guid объекта (проверка дубликатов) </summary>
		public string TestEntity(Guid entity, Guid type, MemoryStream stream)
		{
			// An empty string means an equal entity is already stored under this ID. Any other
			// string is the ID the caller should use: a stored equal entity, a new copy under a
			// fresh Guid, or the incoming ID. The stream is rewound here and again inside every
			// ReadXml, so it can be read twice.
			stream.Seek(0, SeekOrigin.Begin);
			if (type == EntitiesGuid.Texture)
			{
				Texture newEntity = new Texture(entity);
				ReadXml(newEntity, stream);
	
				if (ObjectExist<Texture>(entity))
				{
					// Textures are compared with Similar, not Equals. An ID clash with a different
					// texture stores the incoming one under a fresh Guid and returns that Guid.
					if (GetObject<Texture>(entity).Similar(newEntity))
						return string.Empty;
					else
					{
						// Read from the stream again because the ID is fixed at construction, so
						// the first object cannot be reused under the new Guid.
						newEntity = new Texture(Guid.NewGuid());
						ReadXml(newEntity, stream);
						CreateEntity(newEntity);
						return newEntity.ID.ToString();
					}
				}
				else
				{
					// No stored object has this ID, so the search goes by value. An equal texture
					// under another ID is reused and its ID returned; otherwise the texture is
					// created under the incoming ID, which the final return reports.
					List<ITexture> list = TextureList();
					for (int i = 0; i < list.Count; i++)
					{
						if (newEntity.Equals(list[i]))
							return list[i].ID.ToString();
					}
					CreateEntity(newEntity);
				}
			}

			else if (type == EntitiesGuid.Appearance)
			{
				AppearanceBuilder builder = new AppearanceBuilder();
				IQueueableAppearance newEntity = (IQueueableAppearance)builder.NewEntity(entity);
				ReadXml(newEntity, stream);
				// References are resolved before the comparison, so equality sees the resolved
				// state; the copy that is read again is resolved again before it is stored.
				newEntity.Resolve(AssetManager());
				
				if (ObjectExist<IQueueableAppearance>(entity))
				{
					if (GetObject<IQueueableAppearance>(entity).Equals(newEntity))
						return string.Empty;
					else
					{
						newEntity = (IQueueableAppearance)builder.NewEntity(Guid.NewGuid());
						ReadXml(newEntity, stream);
						newEntity.Resolve(AssetManager());
						CreateEntity(newEntity);
						return newEntity.ID.ToString();
					}
				}
				else
				{
					List<IQueueableAppearance> list = AppearanceList();
					for (int i = 0; i < list.Count; i++)
					{
						if (newEntity.Equals(list[i]))
							return list[i].ID.ToString();
					}
					CreateEntity(newEntity);
				}
			}
			
			else if (type == EntitiesGuid.Manufacturer)
			{
				Manufacturer manufacturer = new Manufacturer(string.Empty, entity);
				ReadXml(manufacturer, stream);
				// Manufacturers resolve their references against this session and not against
				// AssetManager().
				manufacturer.ResolveReference(this);
				
				if (ObjectExist<Manufacturer>(entity))
				{
					if (GetObject<Manufacturer>(entity).Equals(manufacturer))
						return string.Empty;
					else
					{
						manufacturer = new Manufacturer(string.Empty, Guid.NewGuid());
						ReadXml(manufacturer, stream);
						CreateEntity(manufacturer);
						return manufacturer.ID.ToString();
					}
				}
				else
				{
					List<IManufacturer> list = ManufacturerList();
					for (int i = 0; i < list.Count; i++)
					{
						if (manufacturer.Equals(list[i]))
							return list[i].ID.ToString();
					}
					CreateEntity(manufacturer);
				}
			}
	
			else if (type == EntitiesGuid.PhysicalMaterial)
			{
				PhysicalMaterial material = new PhysicalMaterial(string.Empty, entity);
				ReadXml(material, stream);
				material.Resolve(AssetManager());
				
				if (ObjectExist<PhysicalMaterial>(entity))
				{
					if (GetObject<PhysicalMaterial>(entity).Equals(material))
						return string.Empty;
					else
					{
						material = new PhysicalMaterial(string.Empty, Guid.NewGuid());
						ReadXml(material, stream);
						CreateEntity(material);
						return material.ID.ToString();
					}
				}
				else
				{
					List<IPhysicalMaterial> list = PhysicalMaterials();
					for (int i = 0; i < list.Count; i++)
					{
						if (material.Equals(list[i]))
							return list[i].ID.ToString();
					}
					CreateEntity(material);
				}
			}
			
			else if (type == EntitiesGuid.ShapeMaterial)
			{
				ShapeMaterial material = new ShapeMaterial(entity);
				ReadXml(material, stream);
				material.Resolve(AssetManager());
				
				if (ObjectExist<ShapeMaterial>(entity))
				{
					if (GetObject<ShapeMaterial>(entity).Equals(material))
						return string.Empty;
					else
					{
						material = new ShapeMaterial(Guid.NewGuid());
						ReadXml(material, stream);
						CreateEntity(material);
						return material.ID.ToString();
					}
				}
				else
				{
					List<IShapeMaterial> list = ShapeMaterials();
					for (int i = 0; i < list.Count; i++)
					{
						if (material.Equals(list[i]))
							return list[i].ID.ToString();
					}
					CreateEntity(material);
				}
			}
			
			else if (type == EntitiesGuid.SheetMaterial)
			{
				SheetMaterial material = new SheetMaterial(entity);
				ReadXml(material, stream);
				material.Resolve(AssetManager());
				
				if (ObjectExist<SheetMaterial>(entity))
				{
					if (GetObject<SheetMaterial>(entity).Equals(material))
						return string.Empty;
					else
					{
						material = new SheetMaterial(Guid.NewGuid());
						ReadXml(material, stream);
						CreateEntity(material);
						return material.ID.ToString();
					}
				}
				else
				{
					List<ISheetMaterial> list = SheetMaterials();
					for (int i = 0; i < list.Count; i++)
					{
						if (material.Equals(list[i]))
							return list[i].ID.ToString();
					}
					CreateEntity(material);
				}
			}
			
			else if (type == EntitiesGuid.ShapeBilletType)
			{
				ShapeBillet billet = new ShapeBillet(entity);
				ReadXml(billet, stream);
				billet.Resolve(AssetManager());
				
				if (ObjectExist<ShapeBillet>(entity))
				{
					if (GetObject<ShapeBillet>(entity).Equals((IBillet)billet))
						return string.Empty;
					else
					{
						billet = new ShapeBillet(Guid.NewGuid());
						ReadXml(billet, stream);
						CreateEntity(billet);
						return billet.ID.ToString();
					}
				}
				else
				{
					List<IShapeBillet> list = ShapeBillets();
					for (int i = 0; i < list.Count; i++)
					{
						if (billet.Equals(list[i]))
							return list[i].ID.ToString();
					}
					CreateEntity(billet);
				}
			}
			
			else if (type == EntitiesGuid.SheetBilletType)
			{
				SheetBillet billet = new SheetBillet(entity);
				ReadXml(billet, stream);
				billet.Resolve(AssetManager());
				
				if (ObjectExist<SheetBillet>(entity))
				{
					if (GetObject<SheetBillet>(entity).Equals((IBillet)billet))
						return string.Empty;
					else
					{
						billet = new SheetBillet(Guid.NewGuid());
						ReadXml(billet, stream);
						CreateEntity(billet);
						return billet.ID.ToString();
					}
				}
				else
				{
					List<ISheetBillet> list = SheetBillets();
					for (int i = 0; i < list.Count; i++)
					{
						if (billet.Equals(list[i]))
							return list[i].ID.ToString();
					}
					CreateEntity(billet);
				}
			}
		
			else if (type == EntitiesGuid.SheetScrapType)
			{
				SheetScrapSet scrap = new SheetScrapSet(entity);
				ReadXml(scrap, stream);
				scrap.Resolve(AssetManager());
				
				// Scrap sets follow a merge rule instead of the ID-clash rule the other types use.
				if (ObjectExist<SheetScrapSet>(entity))
				{
					SheetScrapSet old = GetObject<SheetScrapSet>(entity);
					// A similar stored set takes in the incoming one through AddScrapSet, and the
					// stored ID is returned. Otherwise execution falls through to CreateEntity
					// below with the incoming ID.
					if (old.Similar(scrap))
					{
						old.AddScrapSet(scrap);
						return old.ID.ToString();
					}
				}
	
				CreateEntity(scrap);
			}
			
			else if (type == EntitiesGuid.DefectType)
			{
				Defect defect = new Defect(entity);
				ReadXml(defect, stream);
				defect.Resolve(AssetManager());
				
				// Defects are never checked for duplicates: every call creates the incoming
				// defect.
				CreateEntity(defect);
			}

			else if (type == EntitiesGuid.EdgeCoveringMachine)
			{
				EdgeCoveringMachine machine = new EdgeCoveringMachine(entity);
				ReadXml(machine, stream);
				machine.Resolve(AssetManager());

				if (ObjectExist<EdgeCoveringMachine>(entity))
				{
					if (GetObject<EdgeCoveringMachine>(entity).Equals(machine))
						return string.Empty;
					else
					{
						machine = new EdgeCoveringMachine(Guid.NewGuid());
						ReadXml(machine, stream);
						CreateEntity(machine);
						return machine.ID.ToString();
					}
				}
				else
				{
					List<IEdgeCoveringMachine> list = EdgeCoveringMachines();
					for (int i = 0; i < list.Count; i++)
					{
						if (machine.Equals(list[i]))
							return list[i].ID.ToString();
					}
					CreateEntity(machine);
				}
			}

			else if (type == EntitiesGuid.SawMachine)
			{
				SawingMachine machine = new SawingMachine(entity);
				ReadXml(machine, stream);
				machine.Resolve(AssetManager());
				
				// The saw machine branch tests existence and equality through ISawMachine rather
				// than the concrete SawingMachine.
				if (ObjectExist<ISawMachine>(entity))
				{
					if (GetObject<ISawMachine>(entity).Equals(machine))
						return string.Empty;
					else
					{
						machine = new SawingMachine(Guid.NewGuid());
						ReadXml(machine, stream);
						CreateEntity(machine);
						return machine.ID.ToString();
					}
				}
				else
				{
					List<ISawMachine> list = SawMachines();
					for (int i = 0; i < list.Count; i++)
					{
						if (machine.Equals(list[i]))
							return list[i].ID.ToString();
					}
					CreateEntity(machine);
				}
			}
			// Also reached for a type ID that matches no branch, in which case nothing is read or
			// stored.
			return entity.ToString();
		}
		
		public bool EntityComplete(Guid entity, Guid type, MemoryStream stream)
		{
			// Creates the entity if its ID is new, otherwise overwrites the stored one. If the ID
			// is stored, the XML is read into a temporary object under a fresh Guid and its values
			// are applied to the stored entity through that type's Modifier. Returns true in every
			// path, including types that match no branch.
			stream.Seek(0, SeekOrigin.Begin);
			bool create = false;
			
			if (type == EntitiesGuid.Texture)
			{
				Texture newEntity;
				// The fresh Guid only keeps the temporary object apart from the stored one; this
				// method never registers it.
				if (ObjectExist<Texture>(entity))
					newEntity = new Texture(Guid.NewGuid());
				else
				{
					newEntity = new Texture(entity);
					create = true;
				}
				// Textures are not resolved after reading, unlike the other types here.
				ReadXml(newEntity, stream);
				
				if (create)
					CreateEntity(newEntity);
				else
				{
					TextureModifier modifier = new TextureModifier(newEntity);
					ModifyEntity(entity, modifier);
				}
			}

			else if (type == EntitiesGuid.Appearance)
			{
				IQueueableAppearance newEntity;
				AppearanceBuilder builder = new AppearanceBuilder();
				if (ObjectExist<IQueueableAppearance>(entity))
					newEntity = (IQueueableAppearance)builder.NewEntity(Guid.NewGuid());
				else
				{
					newEntity = (IQueueableAppearance)builder.NewEntity(entity);
					create = true;
				}
				ReadXml(newEntity, stream);
				newEntity.Resolve(AssetManager());
				if (create)
					CreateEntity(newEntity);
				else
				{
					AppearanceModifier modifier = new AppearanceModifier(newEntity);
					ModifyEntity(entity, modifier);
				}
			}

			else if (type == EntitiesGuid.PhysicalMaterial)
			{
				PhysicalMaterial newEntity;
				if (ObjectExist<PhysicalMaterial>(entity))
					newEntity = new PhysicalMaterial(string.Empty, Guid.NewGuid());
				else
				{
					newEntity = new PhysicalMaterial(string.Empty, entity);
					create = true;
				}
				ReadXml(newEntity, stream);
				newEntity.Resolve(AssetManager());
				
				if (create)
					CreateEntity(newEntity);
				else
				{
					PhysicalMaterialModifier modifier = new PhysicalMaterialModifier(newEntity);
					ModifyEntity(entity, modifier);
				}
			}
			
			else if (type == EntitiesGuid.Manufacturer)
			{
				Manufacturer newEntity;
				if (ObjectExist<Manufacturer>(entity))
					newEntity = new Manufacturer(string.Empty, Guid.NewGuid());
				else
				{
					newEntity = new Manufacturer(string.Empty, entity);
					create = true;
				}
				ReadXml(newEntity, stream);
				// As in TestEntity, manufacturers resolve against this session.
				newEntity.ResolveReference(this);
				
				if (create)
					CreateEntity(newEntity);
				else
				{
					ManufacturerModifier modifier = new ManufacturerModifier(newEntity);
					ModifyEntity(entity, modifier);
				}
			}
	
			else if (type == EntitiesGuid.ShapeBilletType)
			{
				ShapeBillet newEntity;
				if (ObjectExist<ShapeBillet>(entity))
					newEntity = new ShapeBillet(Guid.NewGuid());
				else
				{
					newEntity = new ShapeBillet(entity);
					create = true;
				}
				ReadXml(newEntity, stream);
				newEntity.Resolve(AssetManager());
				
				if (create)
					CreateEntity(newEntity);
				else
				{
					ShapeBilletModifier modifier = new ShapeBilletModifier(newEntity);
					ModifyEntity(entity, modifier);
				}
			}
			
			else if (type == EntitiesGuid.SheetBilletType)
			{
				SheetBillet newEntity;
				if (ObjectExist<SheetBillet>(entity))
					newEntity = new SheetBillet(Guid.NewGuid());
				else
				{
					newEntity = new SheetBillet(entity);
					create = true;
				}
				ReadXml(newEntity, stream);
				newEntity.Resolve(AssetManager());

				if (create)
					CreateEntity(newEntity);
				else
				{
					SheetBilletModifier modifier = new SheetBilletModifier(newEntity);
					ModifyEntity(entity, modifier);
				}
			}
			
			else if (type == EntitiesGuid.SheetScrapType)
			{
				SheetScrapSet newEntity;

				if (ObjectExist<SheetScrapSet>(entity))
					newEntity = new SheetScrapSet(Guid.NewGuid());
				else
				{
					newEntity = new SheetScrapSet(entity);
					create = true;
				}
				ReadXml(newEntity, stream);
				newEntity.Resolve(AssetManager());
				
				if (create)
					CreateEntity(newEntity);
				else
				{
					SheetScrapModifier modifier = new SheetScrapModifier(newEntity);
					ModifyEntity(entity, modifier);
				}
			}
	
		else if (type == EntitiesGuid.DefectType)
			{
				Defect newEntity;

				if (ObjectExist<Defect>(entity))
					newEntity = new Defect(Guid.NewGuid());
				else
				{
					newEntity = new Defect(entity);
					create = true;
				}
				ReadXml(newEntity, stream);
				newEntity.Resolve(AssetManager());

				if (create)
					CreateEntity(newEntity);
				else
				{
					DefectModifier modifier = new DefectModifier(newEntity);
					ModifyEntity(entity, modifier);
				}
			}
			
			else if (type == EntitiesGuid.ShapeMaterial)
			{
				ShapeMaterial newEntity;
				if (ObjectExist<ShapeMaterial>(entity))
					newEntity = new ShapeMaterial(Guid.NewGuid());
				else
				{
					newEntity = new ShapeMaterial(entity);
					create = true;
				}
				ReadXml(newEntity, stream);
				newEntity.Resolve(AssetManager());

				if (create)
					CreateEntity(newEntity);
				else
				{
					ShapeMaterialModifier modifier = new ShapeMaterialModifier(newEntity);
					ModifyEntity(entity, modifier);
				}
			}
			
			else if (type == EntitiesGuid.SheetMaterial)
			{
				SheetMaterial newEntity = null;
				if (ObjectExist<SheetMaterial>(entity))
					newEntity = new SheetMaterial(Guid.NewGuid());
				else
				{
					newEntity = new SheetMaterial(entity);
					create = true;
				}
				ReadXml(newEntity, stream);
				newEntity.Resolve(AssetManager());
				
				if (create)
					CreateEntity(newEntity);
				else
				{
					SheetMaterialModifier modifier = new SheetMaterialModifier(newEntity);
					ModifyEntity(entity, modifier);
				}
			}
			
			else if (type == EntitiesGuid.EdgeCoveringMachine)
			{
				EdgeCoveringMachine newEntity;
				if (ObjectExist<EdgeCoveringMachine>(entity))
					newEntity = new EdgeCoveringMachine(Guid.NewGuid());
				else
				{
					newEntity = new EdgeCoveringMachine(entity);
					create = true;
				}
				ReadXml(newEntity, stream);
				newEntity.Resolve(AssetManager());

				if (create)
					CreateEntity(newEntity);
				else
				{
					EdgeCoveringMachineModifier modifier = new EdgeCoveringMachineModifier(newEntity);
					ModifyEntity(entity, modifier);
				}
			}
			
			else if (type == EntitiesGuid.SawMachine)
			{
				SawingMachine newEntity;
				if (ObjectExist<SawingMachine>(entity))
					newEntity = new SawingMachine(Guid.NewGuid());
				else
				{
					newEntity = new SawingMachine(entity);
					create = true;
				}
				ReadXml(newEntity, stream);
				newEntity.Resolve(AssetManager());
				
				if (create)
					CreateEntity(newEntity);
				else
				{
					SawMachineModifier modifier = new SawMachineModifier(newEntity);
					ModifyEntity(entity, modifier);
				}
			}
			return true;
		}
		
		private void ReadXml(IXmlSerializable ixml, MemoryStream stream)
		{
			// A null entity skips reading. Otherwise the stream is rewound, input holding a DTD is
			// rejected, no external resource is resolved, and the reader goes to the entity's own
			// ReadXml.
			if (ixml != null)
			{
				stream.Seek(0, SeekOrigin.Begin);
				System.Xml.XmlReaderSettings settings = new XmlReaderSettings();
				settings.DtdProcessing = DtdProcessing.Prohibit;
				settings.XmlResolver = null;
				using (XmlReader reader = XmlReader.Create(stream, settings))
				{
					ixml.ReadXml(reader);
				}
			}
		}
	
		public MemoryStream GetXmlStream(Guid id, Guid type)
		{
			// Uses the same type switch as TestEntity but for export. An unmatched type, or a
			// lookup that yields null, returns null instead of a stream.
			IXmlSerializable entity = null;
			if (type == EntitiesGuid.Texture)
				entity = GetObject<Texture>(id);
			else if (type == EntitiesGuid.Appearance)
				entity = GetObject<IQueueableAppearance>(id);
			else if (type == EntitiesGuid.Manufacturer)
				entity = GetObject<Manufacturer>(id);
			else if (type == EntitiesGuid.PhysicalMaterial)
				entity = GetObject<PhysicalMaterial>(id);
			else if (type == EntitiesGuid.ShapeMaterial)
				entity = GetObject<ShapeMaterial>(id);
			else if (type == EntitiesGuid.SheetMaterial)
				entity = GetObject<SheetMaterial>(id);
			else if (type == EntitiesGuid.EdgeCoveringMachine)
				entity = GetObject<EdgeCoveringMachine>(id);
			else if (type == EntitiesGuid.SawMachine)
				entity = GetObject<SawingMachine>(id);
			else if (type == EntitiesGuid.ShapeBilletType)
				entity = GetObject<ShapeBillet>(id);
			else if (type == EntitiesGuid.SheetBilletType)
				entity = GetObject<SheetBillet>(id);
			else if (type == EntitiesGuid.SheetScrapType)
				entity = GetObject<SheetScrapSet>(id);
			else if (type == EntitiesGuid.DefectType)
				entity = GetObject<Defect>(id);
			MemoryStream stream = null;
			if (entity != null)
				stream = XmlStream(entity);
			return stream;
		}

		private MemoryStream XmlStream(IXmlSerializable obj)
		{
			// Writes indented XML. The writer is disposed before the rewind, so its buffered
			// output reaches the stream and the caller reads from position 0.
			MemoryStream stream = new MemoryStream();
			XmlWriterSettings settings = new XmlWriterSettings();
			settings.Indent = true;
			if (obj != null)
			{
				using(XmlWriter writer = XmlWriter.Create(stream, settings))
				{
					obj.WriteXml(writer);
				}
				stream.Seek(0, SeekOrigin.Begin);
				return stream;
			}
			return null;
		}
		
		/// <summary>
		/// Millimetres serve as the unit for ConvertToUIValue and for the scrap reports.
		/// </summary>
		public static IMeasureUnit DefaultLengthUnit { get { return MeasureSystem.Millimeter; } }
		
/// <summary>
/// Brings the value to the default unit, converts it to millimetres and rounds to one decimal with
/// Math.Round's default round-half-to-even rule: 12.34 mm gives 12.3, and 0.25 gives 0.2.
/// </summary>
public static double ConvertToUIValue(MeasuredValue value)
		{ return Math.Round(UserContext.DefaultLengthUnit.ConvertFromDefault(value.BringToDefault), 1); }
		
		/// <summary> Определяет. какие обрезки товаров сво-ва не меняли при задании </summary>
		public void NewAddedScraps(IManufacturingTask task, List<ISheetScrap> oldScraps, List<ISheetScrap> newScraps, Guid userGuid)
		{
			// Records the usable scraps from each sawing operation's cutting tickets. A scrap that
			// matches a stored one raises that scrap's free count; any other becomes a new scrap
			// record. Both kinds are logged for undo in the operation's ListScrapSet.
			uint opcount = task.GetOperationCount<ISawing>();
			for (uint i = 0; i < opcount; i++)
			{
				ISawing operation = task.GetOperation<ISawing>(i).Operation as ISawing;
				if (operation != null)
				{
					ISheetBillet billet = operation.Billet;
					if (billet != null)
					{
						// Fills the operation's undo list with every stored scrap of this billet,
						// so cut pieces that match one of them raise its count instead of creating
						// a record.
						List<ISheetScrap> scraps = ScrapList(billet.ID);
						for (int k = 0; k < scraps.Count; k++)
							operation.ListScrapSet.Add(new ScrapUndo(scraps[k], userGuid));
					}
					ISawingInfoDoc doc = operation.InfoDocument;
					uint groupCount = doc.TicketGroupsCount;
					for (uint j = 0; j < groupCount; j++)
					{
						uint tktCount = doc.TicketsInGroup(j);
						for (uint k = 0; k < tktCount; k++)
						{
							CuttingTicket ticket = doc.GetGroupTicket(j, k);
							foreach (Scrap scrap in ticket.Scraps)
							{
								// Offcuts marked not usable are not recorded.
								if (!scrap.Usable)
									continue;
								// The comment is set on the ticket's scrap before matching, so it
								// takes part in the comparison below. With the date option on, a
								// stored scrap whose comment holds an earlier date does not match,
								// and a new scrap record is made.
								if (ServerSettings.Default.AddTaskNameToScraps)
								{
									scrap._comment = task.Name;
									if (ServerSettings.Default.AddDateToScrapsComment)
										scrap._comment += " " + DateTime.Now.ToShortDateString();
								}
								else
									if (ServerSettings.Default.AddDateToScrapsComment)
										scrap._comment = DateTime.Now.ToShortDateString();
								int m = 0;
								while (m < operation.ListScrapSet.Count)
								{
									ISheetScrap old = operation.ListScrapSet[m].Scrap; 
									// A stored or just-created scrap matches only when effective
									// dimension, dimension, wane and comment are all equal. Its
									// free count then goes up by 1, and it enters oldScraps once,
									// however many cut pieces match it.
									if (old.EffectiveDimension.Equals(scrap.EffectiveDimension))
									if (old.Dimension.Equals(scrap.Dimension))
									if (old.Wane.Equals(scrap.Wane) && old.Comment == scrap.Comment)
									{
										old.FreeQuantity += 1;
										if (oldScraps.Contains(old))
											break;
										oldScraps.Add(old);
										break;
									}
									m++;
								}
								// если не найден и потребуется создавать обрезок
								if (m == operation.ListScrapSet.Count && billet.ID != Guid.Empty)
								{
									SheetScrapSetBuilder builder = new SheetScrapSetBuilder(billet, scrap._comment, 1, 0, DateTime.Now, Guid.Empty);
									builder.InitDefault();
									builder._dimension = scrap.Dimension;
									builder.Wane = scrap.Wane;
									ISheetScrap created = (ISheetScrap)builder.NewEntity();
									CreateEntity(created);
									// When the ticket cut from a scrap, the parent scrap's defects
									// that overlap the new piece are copied onto it.
									if (ticket.Billet is ISheetScrap)
									{
										ISheetScrap parent = (ISheetScrap)ticket.Billet;
										ClipRect rcScrap;
										// The piece's position and size become rounded
										// millimetres; the parent's left and bottom wane are
										// converted the same way and passed to cutRect with each
										// defect rectangle.
										rcScrap.X = ConvertToUIValue(scrap.X);
										rcScrap.Y = ConvertToUIValue(scrap.Y);
										rcScrap.W = ConvertToUIValue(scrap.Length);
										rcScrap.H = ConvertToUIValue(scrap.Width);
										double left = ConvertToUIValue(parent.Wane.Left), bottom = ConvertToUIValue(parent.Wane.Bottom);
										for (int dfi = 0; dfi < parent.DefectList.Count; dfi++)
										{
											IDefect defect = parent.DefectList[dfi];
											ClipRect defectrc = new ClipRect(defect.X, defect.Y, defect.W, defect.H); defectrc.cutRect(left, bottom);
											if (rcScrap.crossrect(defectrc))
											{
												// The defect is clipped to the piece. If some area
												// of positive width and height is left, a Defect is
												// created for the new scrap with its rectangle
												// shifted by the piece's X and Y, so it is measured
												// from the piece. Example: a piece at 100, 50 and a
												// clipped defect at 120, 60 give a defect at 20, 10.
												rcScrap.clipRect(ref defectrc);
												if (defectrc.W > 0 && defectrc.H > 0)
												{
													Defect newdfct = new Defect();
													newdfct._parent = created; newdfct._rect = defectrc;
													newdfct._rect.shiftRect(-rcScrap.X, -rcScrap.Y);
													CreateEntity(newdfct);
												}
											}
										}
									}
									newScraps.Add(created);
									// Also added to the undo list, so a later identical piece in
									// the same operation raises this scrap's count instead of
									// creating another.
									operation.ListScrapSet.Add(new ScrapUndo(created, userGuid));
								}
							}
						}
					}
				}
			}
		}
		
		/// <summary> Сохраняет информацию об обрезках </summary>
		public void UpdateScraps(List<ISheetScrap> scrapList)
		{
			// Writes each scrap's current wane, dimension, quantities and comment back through a
			// SheetScrapModifier. A negative reservation is clamped to 0 on the scrap object
			// before it is copied.
			for (int i = 0; i < scrapList.Count; i++)
			{
				ISheetScrap scrap = scrapList[i];
				SheetScrapModifier modifier = new SheetScrapModifier(this, scrap.ID);
				modifier.Wane = scrap.Wane;
				modifier._dimension = scrap.Dimension;
				modifier._freeQuantity = scrap.FreeQuantity;
				if (scrap.ReservedQuantity < 0)
					scrap.ReservedQuantity = 0;					
				modifier._reservedQuantity = scrap.ReservedQuantity;
				modifier._comment = scrap.Comment;
				ModifyEntity(scrap.ID, modifier);
			}
		}

		private bool FindScrapBillet(ISawing operation)
		{
			// Returns false as soon as any ticket cuts from a scrap. It returns true when none
			// does, including a document with no tickets.
			ISawingInfoDoc doc = operation.InfoDocument;
			uint groupCount = doc.TicketGroupsCount;
			for (uint j = 0; j < groupCount; j++)
			{
				uint tktCount = doc.TicketsInGroup(j);
				for (uint k = 0; k < tktCount; k++)
				{
					CuttingTicket ticket = doc.GetGroupTicket(j, k);
					if (ticket.Billet is ISheetScrap)
						return false;
				}
			}
			return true;
		}

		private bool TestOperations(IManufacturingTask task, FindParam param)
		{
			// A criterion flag starts true only when its check is requested, and true means not
			// yet met. In the loop below a flag is cleared once some sawing operation meets it.
			// The flags are ORed, so true means the task fails at least one requested criterion.
			// Example: sheet material and saw machine are requested; one operation uses the billet
			// and another the machine, both flags clear, and the result is false.
			bool resultSheetMatetial = param.chkSheetMaterial, resultShapeMatetial = param.chkShapeMaterial,
				resultSawMachine = param.chkSawMachine, resultEdgeMachine = param.chkEdgeMachine,
				resultCuttingMethod = param.chkCuttingMethod, resultFirstCut = param.chkFirstCut,
				resultTurns = param.chkTurns, resultStripes = param.chkStripes, resultScraps = param.chkScraps;
			uint opCount = task.GetOperationCount<ISawing>();
			for (uint opIndex = 0; opIndex < opCount; opIndex++)
			{
				IWorkflowOperation rwOp = task.GetOperation<ISawing>(opIndex);
				if (rwOp != null)
				{
					ISawing op = rwOp.Operation as ISawing;
					if (op != null)
					{
						if (param.chkSheetMaterial)
							if (param.billet == op.Billet.ID)
								resultSheetMatetial = false;
						if (param.chkSawMachine)
							if (param.sawMachine == op.Machine.ID)
								resultSawMachine = false;
						if (param.chkEdgeMachine)
						{
							IEdgeCoveringMachine machine = op.EdgeCovering.Machine;
							if (param.edgeMachine == machine.ID)
								resultEdgeMachine = false;
						}
						if (param.chkShapeMaterial)
						{
							IEdgeCoveringSchema edgecovering = op.EdgeCovering;
							// Stops at the first edge alias whose shape material has the requested
							// ID.
							for (int aliasIndex = edgecovering.AliasCount, i = 0; i < aliasIndex; i++)
							{
								EdgeAlias alias = edgecovering.GetAlias(i);
								if (alias.HasMaterial && alias.Material is IShapeMaterial)
								{
									IShapeMaterial material = (IShapeMaterial)alias.Material;
									if (material != null)
									{
										if (param.shapeMaterial == material.ID)
										{
											resultShapeMatetial = false; break;
										}
									}
								}
							}
						}
						// Enum settings are compared as ints with the numbers held in FindParam.
						if (param.chkCuttingMethod)
							if (param.cuttingMethod == (int)op.Settings.CuttingMethod)
								resultCuttingMethod = false;
						if (param.chkFirstCut)
							if (param.firstCut == (int)op.Settings.FirstCut)
								resultFirstCut = false;
						if (param.chkStripes)
							if (param.stripes == (int)op.Settings.BandsMode)
								resultStripes = false;
						// Met by an operation that cuts from a scrap: after one such operation,
						// FindScrapBillet returns false and the flag stays cleared.
						if (resultScraps)
							resultScraps = FindScrapBillet(op);
					}
				}
			}
			return resultSheetMatetial | resultShapeMatetial | resultSawMachine |
				resultEdgeMachine | resultCuttingMethod | resultFirstCut | resultTurns |
				resultStripes | resultScraps;
		}

		/// <summary> Возвращает true, если задание не удовл. критериям </summary>
		public bool TaskTesting(IManufacturingTask task, FindParam param)
		{
			// The name and description filters are substring tests with string.Contains, which is
			// ordinal and case-sensitive. A task whose name or description is null is not rejected
			// by that filter.
			if (param.chkTaskName)
				if (task.Name != null && !task.Name.Contains(param.taskName))
					return true;
			if (param.chkTaskDeskription)
				if (task.Description != null && !task.Description.Contains(param.taskDeskription))
					return true;

			bool result = false;
			// Operation checks run only when at least one is requested. Any exception while
			// testing is swallowed and leaves result false, so the task counts as matching.
			if (param.chkSheetMaterial || param.chkShapeMaterial || param.chkSawMachine || param.chkEdgeMachine || param.chkCuttingMethod || param.chkFirstCut || param.chkTurns || param.chkStripes || param.chkScraps)
			{
				try
				{
					result = TestOperations(task, param);
				}
				catch (Exception) { }
			}
			return result;
		}
	}
}
