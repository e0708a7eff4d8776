/*
 * A TreeView that keeps its own list of selected nodes and paints them in highlight colours. It
 * also keeps a separate list of "marked" nodes drawn in bold, and a helper class searches node
 * text. With MultiSelect off, every selection clears the list and selects just the new node. With
 * it on, OnBeforeSelect records the Shift anchor or cancels a Ctrl click on a node that is already
 * selected. OnAfterSelect then toggles a node, selects a range, or replaces the selection.
 */
using System;
using System.Collections.Generic;
using System.Windows.Forms;
using System.Drawing;

namespace CyteRel.WinApp.MvcControls 
{
	public class MultiSelectTreeView : TreeView 
	{
		#region Fields
		private List<TreeNode> _selectList;
		private List<TreeNode> _markList;
		/// <summary>
		/// Anchor of a Shift range: set by OnBeforeSelect on any click that isn't Shift alone, and
		/// moved to the clicked node after each Shift selection.
		/// </summary>
		private TreeNode _firstNode;
		private Color _backSelect = SystemColors.Highlight,
						_backClear, _foreClear,
						_foreSelect = SystemColors.HighlightText;
		private Color _foremark = Color.LightPink;
		private Font _markFont; // Шрифт мечения
		private Font _normFont; // Обычный шрифт
		#endregion

		#region Constructor/Destructor
		public MultiSelectTreeView() 
		{
			_selectList = new List<TreeNode>();
			_markList = new List<TreeNode>();
			// Normal colours are captured once, here; unselecting restores these values even if
			// BackColor or ForeColor change later.
			_backClear = this.BackColor;
			_foreClear = this.ForeColor;

			MarkFonts();
		}

		#endregion

		#region Внутренние утилиты
		/// <summary>
		/// The mark font uses the same family and point size as the dialog font given to unmarked
		/// nodes, only bold.
		/// </summary>
		private void MarkFonts()
		{
			_normFont = SystemFonts.DialogFont;
			string name = _normFont.FontFamily.Name;
			float size = _normFont.SizeInPoints;
			_markFont = new Font(name, size, FontStyle.Bold);
		}
		#endregion

		#region Свойства
		/// <summary>
		/// These return the live lists, so a caller that edits them changes the bookkeeping without
		/// recolouring any node.
		/// </summary>
		public List<TreeNode> MarkedNodes { get { return _markList; } }
		public int MarkedNodesCount { get { return _markList.Count; } }
		public List<TreeNode> SelectedNodes { get { return _selectList; } }
		public int SelectedNodesCount { get { return _selectList.Count; } }

		private bool _multiSelect;
		public bool MultiSelect
		{
			get {return _multiSelect;}
			set{_multiSelect = value;}
		}
		#endregion

		#region Базовые функции
		/// <summary>
		/// In single-select mode the list is cleared first, so it holds at most this node; the
		/// Contains check keeps a node from being listed twice.
		/// </summary>
		private void selectNode(TreeNode node) 
		{
			if (!_multiSelect) 
				clearSelection();

			node.BackColor = _backSelect;
			node.ForeColor = _foreSelect;
			if (!_selectList.Contains(node))
				_selectList.Add(node);
		}

		private void unselectNode(TreeNode node) 
		{
			node.BackColor = _backClear;
			node.ForeColor = _foreClear;
			_selectList.Remove(node);
		}
		#endregion

		#region Event обработчики
		protected override void OnBeforeSelect(TreeViewCancelEventArgs e) 
		{
			base.OnBeforeSelect(e);

			if (!_multiSelect) return;

			// Each test is for exactly one modifier, so Ctrl+Shift counts as neither and acts like
			// a plain click.
			bool ctrl = ModifierKeys == Keys.Control,
				shift = ModifierKeys == Keys.Shift;

			if (ctrl && _selectList.Contains(e.Node)) 
			{
				// Multi-select, ctrl key, currently-selected node
				e.Cancel = true;
				// Cancelling stops the TreeView from selecting the node, so OnAfterSelect does not
				// run for this click and the node is unlisted here instead.
				unselectNode(e.Node);
			} 
			else if (!shift)
			{
				_firstNode = e.Node;
			}
		}
		protected override void OnAfterSelect(TreeViewEventArgs e) 
		{
			if (!_multiSelect)
			{
				selectNode(e.Node);
				base.OnAfterSelect (e);
				return;
			}
			bool ctrl = ModifierKeys == Keys.Control,
				shift = ModifierKeys == Keys.Shift;

			BeginUpdate();

			if(ctrl) 
			{
				if (_selectList.Contains(e.Node)) 
					unselectNode(e.Node);
				else
					selectNode(e.Node);
			} 

			else if(shift) 
			{
				// Shift range: root is the anchor, or the clicked node when there is none; if
				// either node is an ancestor of the other, the ancestor ends up as root.
				TreeNode root = _firstNode ?? e.Node, nod = e.Node;
				bool isParent = this.isParent(root, e.Node);
				if(!isParent)
				{
					isParent = this.isParent(nod, root);
					if(isParent)
					{
						// Обмен
						TreeNode temp = root; root = nod; nod = temp;
					}
				}

				// Walks up from the lower node until just past root, so anchor A and clicked
				// grandchild C select C, its parent, then A.
				if (isParent) 
				{
					// Случай выбора всех от чайлда до родителя. Обратный или прямой ход - все равно
					// Выбирает ветвь
					for(TreeNode n = nod; n != root.Parent; n = n.Parent)
						if (!_selectList.Contains(n)) selectNode(n);
				} 
				else if(root.Parent == null && nod.Parent == null || 
						root.Parent != null && root.Parent.Nodes.Contains(nod))
				{
					// Случай выбора из одной ветви чайлдов либо на первом (нулевом) уровне
					// Выбирает все чайлды в ветви
					int i = root.Index, n = nod.Index;
					// Если светимся самих родителей, обмен
					if (n < i) 
					{
						TreeNode temp = root; root = nod; nod = temp;
						i = root.Index; n = nod.Index;
					}
					// Steps NextNode from the lower index, so siblings at indices 2 and 5 select
					// the four nodes at 2, 3, 4 and 5.
					for(TreeNode prev = root; i <= n; i++)
					{
						selectNode(prev);
						prev = prev.NextNode;
					}
				} 
				else  // Выбирается только два узла
				{
					// Nodes in different branches, neither an ancestor of the other: only the two
					// ends are selected.
					selectNode(root);
					selectNode(nod);
				}
				_firstNode = e.Node; //Optional, для сохранения выбора...
			} 
			else 
			{
				if (_selectList.Count > 0) 
					clearSelection();
				selectNode(e.Node);
			}
			base.OnAfterSelect(e);
			this.EndUpdate();
		}

		#endregion
		#region Полезные функции-наводка
		/// <summary>
		/// True when both are the same node or parentNode lies on the chain of Parent links above
		/// childNode.
		/// </summary>
		private bool isParent(TreeNode parentNode, TreeNode childNode)
		{
			if (parentNode == childNode) return true;

			TreeNode p = childNode; bool ret =false;
			while(p != null && !ret)
			{
				p = p.Parent;
				ret = p == parentNode;
			}
			return ret;
		}

		/// <summary>
		/// Restores the captured colours on each listed node before emptying the list; mark fonts
		/// are left as they are.
		/// </summary>
		public void clearSelection()
		{
			BeginUpdate();
			foreach(TreeNode nod in _selectList)
			{
				nod.BackColor = _backClear;
				nod.ForeColor = _foreClear;
			}
			_selectList.Clear();
			EndUpdate();
		}
		#endregion

		#region Особый функционал 
		public void markNode(TreeNode node, bool mark)
		{
			if(mark) node.NodeFont = _markFont; else node.NodeFont = _normFont;
			node.Text = node.Text; // Обновим!!!
			// EnsureVisible expands the node's ancestors and scrolls to it, so marking a node also
			// reveals it.
			node.EnsureVisible();
			if(mark)
			{
				// A node is listed once, however often it is marked.
				if(!_markList.Contains(node))
					_markList.Add(node);
			}
			else
				_markList.Remove(node);
		}
        public void unmarkAll()
        {
            BeginUpdate();
            // Runs backwards because markNode with false removes the node from _markList, which
            // would shift later indices in a forward loop.
            for (int i = _markList.Count - 1; i >= 0; i--) markNode(_markList[i], false);
            _markList.Clear();
            EndUpdate();

        }
		#endregion

	    #region Обработчики событий
	    protected override void OnKeyDown(KeyEventArgs e)
	    {
		    // Space toggles expansion of every selected node, not only the focused one, and the
		    // key still reaches the base handler.
		    if(e.KeyCode == Keys.Space)
		    {
			    // Действует на все выделенные узлы
			    for(int i = 0; i < _selectList.Count; i++)
			    {
				    TreeNode nd = _selectList[i];
				    if(nd.IsExpanded)
					    nd.Collapse();
				    else
					    nd.Expand();
			    }
		    }
		    base.OnKeyDown(e);
    	}
		#endregion
	}

    public class SearchMaterial
    {
        public SearchMaterial()
        {
        }

		/// <summary>
		/// Общая функция: пробует найти текст с учетом или не учетом регистра, и полного или не совпадения
		/// </summary>
        public List<TreeNode> tryFind(TreeNode sel, string name, bool lower, bool wordOnly)
        {
            // The query is lowered here and each node's text in findInNode; a null start node
            // gives an empty list.
            if(lower) name = name.ToLower();
            List<TreeNode> list = new List<TreeNode>();
            if(sel != null) findInNode(sel, list, name, lower, wordOnly);
            return list;
        }

		/// <summary>
		/// Расчленяет все слова на отделные слова, которые можно сравнивать
		/// </summary>
		private List<string> Disassemble(string original)
		{
			List<string> alist = new List<string>();
			string line = string.Copy(original);
			while(true)
			{
				// Splits on spaces, swallowing runs of them, and trims each word: "a  b" gives "a"
				// and "b", while a leading or trailing space yields an empty word.
				int index = line.IndexOf(' ');
				if(index < 0) { alist.Add(line); break; }
				while(index+1 < line.Length && line[index + 1] == ' ') index++;
				string word = line.Substring(0, index+1);
				int len = line.Length-index-1;
				line = line.Substring(index+1, len);
				alist.Add(word.Trim());
			}
			return alist;
		}
		
		
        private void findInNode(TreeNode root, List<TreeNode> nodeList, string original, bool lower, bool wordOnly)
        {
			// An empty query matches nothing. The search is depth first: a node is tested before
			// its children, so results come in tree order.
			if(root == null || string.IsNullOrEmpty(original)) return;
			string text = root.Text;
			if(lower) text = text.ToLower();

			TreeNode child;
			if(wordOnly)
			{
				List<string> wlist = Disassemble(text);
				for(int i = 0; i < wlist.Count; i++)
					if(wlist[i] == original)
					{
						// The break stops at the first matching word, so the node is added once
						// even if the word repeats.
						nodeList.Add(root); break; // Этого узла в списке еще не было
					}
			}
			else if(containPartly(text, original)) // Частичное совпадение символов
					nodeList.Add(root);

			// The count check ensures FirstNode is non-null, since the do-while uses child before
			// testing it.
			if(root.GetNodeCount(false) == 0) return;
			child = root.FirstNode;
			do
			{
				findInNode(child, nodeList, original, lower, wordOnly);
				child = child.NextNode;
			} while(child != null);
        }
		/// <summary>
		/// Slides a window of the query's length across test: "abcd" and "bc" differ by 2, so
		/// offsets 0 to 2 are compared and offset 1 matches; a test shorter than the query never
		/// matches.
		/// </summary>
		private bool containPartly(string test, string original)
		{
			int len = original.Length;
			int delta = test.Length - len;
			if(delta == 0) return test == original;
			if(delta > 0) 
			{
				for(int i = 0; i <= delta; i++)
					if(test.Substring(i, len) == original) return true;
			}
			return false;
		}
    }
}
