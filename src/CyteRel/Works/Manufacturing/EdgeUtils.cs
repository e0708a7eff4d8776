/*
 * Renames the two-character edge codes of cutting details using a list of one-letter renames. The
 * renames apply either to CuttingDetail objects or to raw imported rows, and all paths end in the
 * string overload.
 */
using System;
using System.Collections.Generic;

namespace CyteRel.Works.Manufacturing
{
    public class EdgeUtils
    {
        /// <summary>
        /// The 26 single-letter edge codes, A at index 0 through Z at index 25.
        /// </summary>
        public static readonly String[] EdgeAliases = new String[26]
            {
                "A", "B", "C", "D", "E", "F", "G", "H", "I", "J", "K", "L", "M",
                "N", "O", "P", "Q", "R", "S", "T", "U", "V", "W", "X", "Y", "Z"
            };

        /// <summary>
        /// One rename: only the first character of from is compared, while to is inserted in full.
        /// </summary>
        public struct ChangePair
        {
            public String from;
            public String to;

            public ChangePair(String fr, String t) { from = fr; to = t; }
        }

        /// <summary>
        /// Renames both edge fields of the detail, EdgeLen and EdgeHig, with the same list.
        /// </summary>
        public static void ChangeDetailsEdges(CuttingDetail detail, List<ChangePair> changePair)
        {
            detail.EdgeLen = ChangeDetailsEdges(detail.EdgeLen, changePair);
            detail.EdgeHig = ChangeDetailsEdges(detail.EdgeHig, changePair);
        }

        /// <summary>
        /// Only the first two characters are checked, and once any rename applies the result is
        /// rebuilt from those two alone. Matches are tested against the original edge, so renames
        /// do not chain: "AB" with A to B and B to C gives "BC", not "CC". A null list, or an edge
        /// shorter than two characters, returns the text unchanged.
        /// </summary>
        public static String ChangeDetailsEdges(String edge, List<ChangePair> changePair)
        {
            if (changePair == null)
                return edge;

            String newEdge = new string(edge.ToCharArray());
            int length = newEdge.Length;

            for (int i = 0; i < changePair.Count; i++)
                if(length > 1)
                {
                    if (edge[0] == changePair[i].from[0])
                        newEdge = changePair[i].to + newEdge[1];
                    if (edge[1] == changePair[i].from[0])
                        newEdge = newEdge[0] + changePair[i].to;
                }

            return newEdge;
        }

        /// <summary>
        /// Rewrites the edge codes of imported detail rows, held at row indexes 12 and 13 (the
        /// grid's edge columns); null rows, short rows and null cells are left untouched.
        /// </summary>
        public static void ChangeDetailsEdges(List<object[]> data, List<ChangePair> changePair)
        {
            foreach (object[] row in data)
            {
                for (int c = 12; row != null && c <= 13; c++)
                {
                    if (row.Length > c && row[c] != null)
                        row[c] = ChangeDetailsEdges(row[c].ToString(), changePair);
                }
            }
        }
    }
}
