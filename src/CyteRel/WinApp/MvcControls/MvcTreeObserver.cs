/*
 * A base observer that shows its model object as one TreeNode tagged with the observer. Full and
 * Create build the node and fill it through OnUpdate, both modify codes refill it, and both delete
 * codes remove it from its tree. OnCreate does not insert the node into any tree.
 */
using CyteRel.WinApp.Properties;
using CyteRel.Works.Core;
using System.Windows.Forms;

namespace CyteRel.WinApp.MvcControls
{
   public abstract class MvcTreeObserver : Observer
   {
      #region MView support
      protected TreeNode _node;
      public MvcTreeObserver()
      {
      }

      public TreeNode Node { get { return _node; } }

      protected internal override void MvUpdate(UpdateCode code)
      {
         switch(code)
         {
            case UpdateCode.Full     : OnCreate();               break;
            case UpdateCode.Create   : OnCreate();               break;
            case UpdateCode.Delete   : OnDelete();               break;
            case UpdateCode.Modify   : OnUpdate();               break;
            case UpdateCode.ModifyEverywhere : OnUpdate();       break;
            case UpdateCode.DeleteEverywhere : OnDelete();       break;
         }
      }

      protected virtual void OnDelete()
      {
         // The null check makes a second delete do nothing.
         if(_node != null)
         {
            _node.Remove(); _node = null;
         }
      }
      protected virtual void OnUpdate()
      {
      }
      protected virtual void OnCreate()
      {
         _node = new TreeNode(); 
         _node.Tag = this;
         OnUpdate();
      }
      #endregion
   }
}
