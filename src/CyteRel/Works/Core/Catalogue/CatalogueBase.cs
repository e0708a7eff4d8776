/*
 * Catalogue model base that reports an item's changes to the model as CHANGE updates.
 */
namespace CyteRel.Works.Core.Catalogue
{
	public abstract class CatalogueBase : Model
	{
		public void UpdateItem(IItemEnvelope item)
		{
			this.OnChkMvObject((ModelObject)item, UpdateCode.CHANGE);
		}
	}
}
