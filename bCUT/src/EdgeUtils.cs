using System.Collections.Generic;
using CyteRel.bCUT.Controls;
using CyteRel.Works.Manufacturing;

namespace CyteRel.bCUT
{
    public class EdgeUtils
    {
		public static readonly string[] EdgeAliases = new string[] { "A", "B", "C", "D", "E", "F", "G", "H", "I", "J", "K", "L", "M", "N", "O", "P", "Q", "R", "S", "T", "U", "V", "W", "X", "Y", "Z" };
		/// <summary>
		/// Пара буквенных обозначений для обклейки(старый,новый)
		/// </summary>
		public struct ChangePair
		{
			public string from;
			public string to;

			public ChangePair (string fr, string t)
			{
				from = fr;
				to = t;
			}
		}

		/// <summary>
		/// Заменить обозначение профиля обклейки в обклейке детали на заданное. 
		/// </summary>
		/// <param name="detail">Обрабатываемая деталь.</param>
		/// <param name="changePair">Кто кого заменяет.</param>
		public static void ChangeDetailsEdges (CuttingDetail detail, List<ChangePair> changePair)
		{
			// Both edge strings on the detail are overwritten in place.
			detail.EdgeLen = ChangeDetailsEdges(detail.EdgeLen, changePair);
			detail.EdgeHig = ChangeDetailsEdges(detail.EdgeHig, changePair);
		}

		/// <summary>
		/// Заменить обозначение профиля обклейки в обклейке детали на заданное. 
		/// </summary>
		/// <param name="edge">Обработка обклейки детали в стока.</param>
		/// <param name="changePair">Кто кого заменяет.</param>
		/// <returns>Заменённый.</returns>
		public static string ChangeDetailsEdges (string edge, List<ChangePair> changePair)
		{
			// With no pair list, the input is returned as is.
			if (changePair == null)
			{ return edge; }

			string boofer = new string(edge.ToCharArray());
			int edgeLength = boofer.Length;
			for (int i = 0; i < changePair.Count; i++)
			{
				// Only the first two characters are examined. Strings shorter than two characters
				// come back unchanged.
				if (edgeLength > 1)
				{ //в строке могут быть пробелы!
					// Matches are tested against the original edge, not boofer, so a replaced
					// letter is never matched again by a later pair. For example, pairs A→B and
					// B→C turn "AA" into "BB", not "CC".
					if (edge[0] == changePair[i].from[0])
					{ boofer = changePair[i].to + boofer[1]; }

					if (edge[1] == changePair[i].from[0])
					{ boofer = boofer[0] + changePair[i].to; }
				}
			}

			return boofer;
		}

		/// <summary>
		/// Заменить обозначение профиля обклейки в списке деталей на заданное. 
		/// </summary>
		/// <param name="data">Обрабатываемый список деталей.</param>
		/// <param name="changePair">Кто кого заменяет.</param>
		public static void ChangeDetailsEdges (List<object[]> data, List<ChangePair> changePair)
		{
			for (int i = 0; i < data.Count; i++)
			{
				object[] row = data[i];
				if (row != null)
				{
					// Edge codes are read from row indexes 12 and 13. Null rows, short rows and
					// null cells are left untouched, and any cell that is processed is stored back
					// as a string.
					if (row.Length >= 13 && row[CuttingDetailsGridIndex.EdgeLen] != null)
					{
						string edge = row[CuttingDetailsGridIndex.EdgeLen].ToString();
						string boofer = edge;
						for (int j = 0; j < changePair.Count; j++)
						{
							if (edge.Length > 0 && edge[0] == changePair[j].from[0])
							{ boofer = changePair[j].to + (edge.Length > 1 ? boofer[1].ToString() : ""); }
							if (edge.Length > 1 && edge[1] == changePair[j].from[0])
							{ boofer = boofer[0] + changePair[j].to; }
						}

						row[CuttingDetailsGridIndex.EdgeLen] = boofer;
					}

					if (row.Length >= 14 && row[CuttingDetailsGridIndex.EdgeHig] != null)
					{
						string edge = row[CuttingDetailsGridIndex.EdgeHig].ToString();
						string boofer = edge;
						for (int j = 0; j < changePair.Count; j++)
						{
							if (edge.Length > 0 && edge[0] == changePair[j].from[0])
							{ boofer = changePair[j].to + (edge.Length > 1 ? boofer[1].ToString() : ""); }
							if (edge.Length > 1 && edge[1] == changePair[j].from[0])
							{ boofer = boofer[0] + changePair[j].to; }
						}
						row[CuttingDetailsGridIndex.EdgeHig] = boofer;
					}
				}
			}
		}
	}
}
