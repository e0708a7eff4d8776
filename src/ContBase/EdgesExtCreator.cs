/*
 * Stores grids of edge vertices per section and joins neighbouring sections so that their rows
 * meet where they cross in the XY plane. addEdgeVert keeps each grid together with unit-length
 * begin and end tangents. EdgeData turns a grid into rows. Each row is a linked chain of a leading
 * direction ray, segment edges between consecutive vertices, and a trailing ray. Column objects
 * hold line coefficients shared by the matching edges of each row. EdgeDataBalancer walks the left
 * section's rows from their end and the right section's rows from their start, moves the vertices
 * at the crossing and collapses the overhanging edges, and fillEdgeVertStorage then writes the
 * vertices back into flat arrays.
 */
using System;
using System.Collections.Generic;
using Matrix;
namespace ContBase
{
	
	/// <summary> class for find all internal and edges intersection
	/// </summary>
	
	public class EdgesExtCreator
	{
		/// <summary>
		/// One grid of vertices. m_vert holds x, y, z per vertex in column-major order, so vertex
		/// (row r, column c) is vertex number r + c * m_rowQty. m_texVert holds two floats per
		/// vertex at the same vertex number, or is null. m_visParam holds one value per row.
		/// </summary>
		public class EdgeVertStorage
		{
			public double[] m_vert;
			public float[] m_texVert;
			public int[] m_visParam;
			public int m_rowQty, m_colQty;
			/// <summary>
			/// Begin and end tangent directions, copied from the caller's arrays and scaled to unit
			/// length in the constructor.
			/// </summary>
			internal double[] tangDirBeg;
			internal double[] tangDirEnd;
			
			public EdgeVertStorage(double[] vert, float[] texVert, int[] visParam, int rowQty, int colQty, double[] tangBeg, double[] tangEnd)
			{
				m_vert = vert;
				m_texVert = texVert;
				m_visParam = visParam;
				m_rowQty = rowQty;
				m_colQty = colQty;
				tangDirBeg = new double[tangBeg.Length];
				Vectmatr.vectCopyAll(tangDirBeg, tangBeg);
				tangDirEnd = new double[tangEnd.Length];
				Vectmatr.vectCopyAll(tangDirEnd, tangEnd);
				// Each tangent is divided by its own 3D length, so a tangent (2, 0, 0) becomes (1,
				// 0, 0).
				Vectmatr.vectMulconst(tangDirBeg, 1 / Vectmatr.vectLength(tangDirBeg));
				Vectmatr.vectMulconst(tangDirEnd, 1 / Vectmatr.vectLength(tangDirEnd));
			}
		}
		/// <summary>
		/// Grids in insertion order; the idx given to the getters is a position in this list.
		/// </summary>
		private List<EdgeVertStorage> m_storage;
		
		public EdgesExtCreator()
		{
			m_storage = new List<EdgeVertStorage>();
		}

        public virtual void addEdgeVert(double[] vert, float[] texVert, int[] visParam, 
            double [] tangBeg, double []  tangEnd)
		{
			// Row count comes from the visibility array and column count from the vertex count: 12
			// vertices (36 doubles) with 3 visibility values give 3 rows and 4 columns. The
			// vertex, texture and visibility arrays are kept by reference, not copied.
			int rowQty = visParam.Length, colQty = vert.Length / 3 / rowQty;
			EdgeVertStorage st = new EdgeVertStorage(vert, texVert, visParam, rowQty, colQty, tangBeg, tangEnd);
			m_storage.Add(st);
		}
		
		/// <summary>
		/// Returns the stored array itself; an idx outside the list throws as List indexing does.
		/// </summary>
		public virtual double[] getVertices(int idx)
		{
			return m_storage[idx].m_vert;
		}
		public virtual float[] getTextureCoordinates(int idx)
		{
			return m_storage[idx].m_texVert;
		}
		
		public virtual int[] getVisibleParameters(int idx)
		{
			return m_storage[idx].m_visParam;
		}

		/// <summary> collect sorted list of distinct z coordinates of first column vertexes
		/// </summary>
		private List<double> findAllZCoord()
		{
			// zList is kept in ascending order. pos is the merge position and only moves forward
			// within one grid, so each grid's first-column z values are merged as if they ascend.
			List<double> zList = new List<double>();
			for (int i = 0; i < m_storage.Count; i++)
			{
				EdgeVertStorage st = m_storage[i];
				double[] vert = st.m_vert;
				int rowQty = st.m_rowQty;
				int pos = 0;
				// Vertex number j with j < rowQty is row j of column 0 in the column-major layout,
				// so these are the first-column z values.
				for (int j = 0; j < rowQty; j++)
				{
					double z = vert[j * 3 + 2];
					// Past the end of the list the value is appended.
					if (pos == zList.Count)
					{
						zList.Add(z);
						pos++;
						continue;
					}
					try
					{
						double cur = zList[pos];
						// A value within 0.001 counts as already present and is stepped over.
						if (Math.Abs(cur - z) <= 0.001)
						{
							pos++;
						}
						else if (cur > z)
						{
							// A larger listed value at pos means z belongs right before it.
							zList.Insert(pos, z);
							pos++;
						}
						else
						{
							pos++;
							// Scans ahead for an equal or larger value. Running past the end makes
							// zList[pos] throw, and the catch below appends z. Example: with the
							// list [0, 1, 2] and z values 0.0005 then 1.5, the first value matches
							// 0 and pos becomes 1. For 1.5, cur 1 is smaller, the scan finds 2 and
							// inserts before it, giving [0, 1, 1.5, 2].
							while (true)
							{
								cur = zList[pos];
								if (Math.Abs(cur - z) < 0.001)
								{
									pos++;
									break;
								}
								if (cur > z)
								{
									zList.Insert(pos, z);
									pos++;
									break;
								}
								pos++;
							}
						}
					}
					catch (Exception)
					{
						// Reached when the scan runs off the end of the list, so z is larger than
						// every listed value.
						zList.Add(z);
						pos++;
					}
				}
			}
			return zList;
		}
		
		/// <summary> A vertex here structure is described
		/// </summary>
		public class Vertex
		{
			/// <summary>
			/// Links along one row of a grid, set by EdgeData.addRow; fillEdgeVertStorage follows
			/// the next links to read a row back.
			/// </summary>
			private Vertex m_next;
			private Vertex m_prev;
			/// <summary>
			/// Per-axis tolerance used by Equals.
			/// </summary>
			private const double TOLLERANCE = 0.0005;
			public double x = System.Double.NaN;
			public double y = System.Double.NaN;
			public double z = System.Double.NaN;
			
			/// <summary>
			/// NaN texture coordinates mark a vertex without texture; the balancer checks tX for
			/// NaN before touching texture.
			/// </summary>
			public float tX = Single.NaN;
			public float tY = Single.NaN;
			
			public Vertex(double[] vert, float[] t, int vertIdx)
			{
				// vertIdx is a vertex number, not an array offset: there are three doubles and two
				// floats per vertex.
				int idx = vertIdx * 3;
				x = vert[idx];
				y = vert[idx + 1];
				z = vert[idx + 2];
				if (t == null)
				{
					tX = Single.NaN;
					tY = Single.NaN;
				}
				else
				{
					int isx = vertIdx * 2;
					tX = t[isx];
					tY = t[isx + 1];
				}
			}
			
			public Vertex(double x, double y, double z, float tX, float tY)
			{
				this.x = x;
				this.y = y;
				this.z = z;
				this.tX = tX;
				this.tY = tY;
			}
			
			public virtual void reInitGeom(double x, double y, double z)
			{
				this.x = x;
				this.y = y;
				this.z = z;
			}
			
			public virtual void reInitTexture(float x, float y)
			{
				this.tX = x;
				this.tY = y;
			}
			
			public virtual void setNext(Vertex next)
			{
				m_next = next;
			}
			
			public virtual Vertex getNext()
			{
				return m_next;
			}
			
			public virtual void setPrev(Vertex prev)
			{
				m_prev = prev;
			}
			
			public virtual Vertex getPrev()
			{
				return m_prev;
			}
			
			public virtual void copyCoordToArray(double[] vert, int idx)
			{
				int vIdx = idx * 3;
				vert[vIdx] = x;
				vert[vIdx + 1] = y;
				vert[vIdx + 2] = z;
			}
			
			public virtual void copyTextureCoordToArray(float[] text, int idx)
			{
				// A grid without texture has a null array, so nothing is written.
				if (text == null)
				{
					return ;
				}
				int vIdx = idx * 2;
				try
				{
					text[vIdx] = tX;
					text[vIdx + 1] = tY;
				}
				catch (Exception)
				{
				}
			}
			
			/// <summary>
			/// Two points are equal when each axis differs by at most 0.0005; texture coordinates
			/// are ignored.
			/// </summary>
			public  override bool  Equals(System.Object o)
			{
				if (o is Vertex)
				{
					Vertex v = (Vertex) o;
					if (System.Math.Abs(x - v.x) <= TOLLERANCE && System.Math.Abs(y - v.y) <= TOLLERANCE && System.Math.Abs(z - v.z) <= TOLLERANCE)
						return true;
					
					else
						return false;
				}
				return false;
			}

            public override int GetHashCode()
            {
                return base.GetHashCode();
            }
        }

        /// <summary> Class describing an edge of path on base edge
        /// </summary>
        public abstract class EdgeBase
        {
            /// <summary>
            /// The edge's line coefficients are written into colPtr by set_AB_ToCol and
            /// set_C_ToCol. rowPtr supplies the walk direction that Edge2Vert uses to pick its
            /// start vertex.
            /// </summary>
            internal Column colPtr;
            internal Row rowPtr;
            private EdgeBase m_next;
            private EdgeBase m_prev;

            //determine if this edge can take part in intersection method
            protected internal bool m_canIntersect;

            /// <summary>
            /// Together these two methods write the XY line A*x + B*y + C = 0 through the edge into
            /// its Column. A and B form a normal to the edge direction, and C places the line
            /// through the edge's vertex, so A and B must be set before C.
            /// </summary>
            public abstract void set_AB_ToCol();
            public abstract void set_C_ToCol();

            public EdgeBase(Column col, Row row)
            {
                colPtr = col;
                rowPtr = row;
                // Edges start enabled; moveEdges disables the edges it collapses so they cannot
                // match again.
                m_canIntersect = true;
            }

            public virtual void setNext(EdgeBase next)
            {
                m_next = next;
            }

            public virtual EdgeBase getNext()
            {
                return m_next;
            }

            public virtual void setPrev(EdgeBase prev)
            {
                m_prev = prev;
            }

            public virtual EdgeBase getPrev()
            {
                return m_prev;
            }

            public virtual void setCanIntersect(bool val)
            {
                m_canIntersect = val;
            }

            public virtual bool getCanIntersect()
            {
                return m_canIntersect;
            }
        }

        /// <summary> Base edge - edge between two vertexes
        /// </summary>
        private class Edge2Vert : EdgeBase
        {
            /// <summary>
            /// m_p1 comes before m_p2 in the row's vertex order. m_low and m_high are the per-axis
            /// bounding box of the two points, refreshed by updateBound after a point moves.
            /// </summary>
            private Vertex m_p1;
            private Vertex m_p2;
            protected internal double[] m_low;
            protected internal double[] m_high;

            public Edge2Vert(Column col, Row row, Vertex p1, Vertex p2):base(col, row)
            {
                if ((p1 == null) || (p2 == null))
                {
                    throw new System.ApplicationException();
                }
                m_p1 = p1;
                m_p2 = p2;
                initBound();
                return ;
            }

            public override void set_AB_ToCol()
            {
                // The direction is normalised over x, y and z, so (A, B) has unit length only when
                // the edge is level in z. Turning (dx, dy) by 90 degrees gives the normal: for
                // direction (1, 0), A is 0 and B is 1.
                double[] vect = new double[]{m_p2.x - m_p1.x, m_p2.y - m_p1.y, m_p2.z - m_p1.z};
                Vectmatr.vectMulconst(vect, 1 / Vectmatr.vectLength(vect));
                colPtr.A = - vect[1];
                colPtr.B = vect[0];
            }

            public override void set_C_ToCol()
            {
                // C makes m_p1 satisfy A*x + B*y + C = 0. For example, A = 0 and B = 1 through a
                // point with y = 3 gives C = -3, the line y = 3.
                colPtr.C = - (m_p1.x * colPtr.A + m_p1.y * colPtr.B);
            }

            private void initBound()
            {
                m_low = new double[3];
                m_high = new double[3];
                updateBound();
                return ;
            }

            public virtual void updateBound()
            {
                if (m_p1.x > m_p2.x)
                {
                    m_low[0] = m_p2.x;
                    m_high[0] = m_p1.x;
                }
                else
                {
                    m_low[0] = m_p1.x;
                    m_high[0] = m_p2.x;
                }
                if (m_p1.y > m_p2.y)
                {
                    m_low[1] = m_p2.y;
                    m_high[1] = m_p1.y;
                }
                else
                {
                    m_low[1] = m_p1.y;
                    m_high[1] = m_p2.y;
                }
                if (m_p1.z > m_p2.z)
                {
                    m_low[2] = m_p2.z;
                    m_high[2] = m_p1.z;
                }
                else
                {
                    m_low[2] = m_p1.z;
                    m_high[2] = m_p2.z;
                }
            }
            
            /// <summary>
            /// Start and end follow the row's walk direction. When the row is walked backwards the
            /// start is m_p2, so the intersection code moves the vertex that the walk meets first.
            /// </summary>
            public virtual Vertex StartVertPtr
            {
                get
                {
                    if (rowPtr.BeginFromStart)
                    {
                        return m_p1;
                    }
                    return m_p2;
                }
                
            }

            public virtual Vertex EndVertPtr
            {
                get
                {
                    if (rowPtr.BeginFromStart)
                    {
                        return m_p2;
                    }
                    return m_p1;
                }
                
            }
        }
        
        /// <summary> Border includes one vertex and direction
		/// </summary>
		private class EdgeVecDir:EdgeBase
		{		
			/// <summary>
			/// A single vertex plus a direction, forming a ray from a row's first or last vertex.
			/// addRow passes the storage's unit-length tangents as the direction.
			/// </summary>
			private Vertex m_p;
			private double[] m_dir;
			
			public EdgeVecDir(Column col, Row row, Vertex p, double[] dir):base(col, row)
			{
				if ((p == null) || (dir == null))
				{
					throw new System.ApplicationException();
				}
				m_p = p;
				m_dir = new double[dir.Length];
				Vectmatr.vectCopyAll(m_dir, dir);
			}
			
			/// <summary>
			/// No normalisation here: A and B take the length of m_dir as given.
			/// </summary>
			public override void  set_AB_ToCol()
			{
				colPtr.A = - m_dir[1];
				colPtr.B = m_dir[0];
			}

			public override void set_C_ToCol()
			{
				colPtr.C = - (m_p.x * colPtr.A + m_p.y * colPtr.B);
			}

			public virtual Vertex VertPtr
			{
				get
				{
					return m_p;
				}
				
			}
			
			public virtual double[] DirPtr
			{
				get
				{
					return m_dir;
				}
				
			}
			
			/// <summary>
			/// Returns true when testVert coincides with the ray's vertex within 0.001, or lies
			/// ahead along m_dir with a cosine within 1e-7 of 1. Points behind the vertex or off
			/// the ray fail. The offset includes z.
			/// </summary>
			public virtual bool isSameDirection(Vertex testVert)
			{
				double[] dist = new double[]{testVert.x - m_p.x, testVert.y - m_p.y, testVert.z - m_p.z};
				if (Vectmatr.vectLength(dist) < 0.001)
					return true;

                double epsAngle = 0.0000001;
                return (Math.Abs(Vectmatr.getCos(m_dir, dist) - 1) < epsAngle);
            }
		}

        /// <summary>
        /// addRow passes one Column object to the matching edge of every row. A, B and C stay NaN
        /// until initEdges fills them, and m_inited records that A and B were set so the column's
        /// other edges reuse them.
        /// </summary>
        public class Column
        {
            private EdgeData m_parent;
            protected internal bool m_inited = false;
            protected internal double A = Double.NaN;
            protected internal double B = Double.NaN;
            protected internal double C = Double.NaN;

            public Column(EdgeData parent)
            {
                m_parent = parent;
            }
        }
        
        /// <summary> Class describes row of edges
		/// </summary>
		public class Row
		{
			protected internal EdgeData m_parent;
			/// <summary>
			/// Walk state: m_begFromStart picks the direction for getFirstEdge, getLastEdge and
			/// getNext, and m_cur is the cursor those calls move, so a row supports one walk at a
			/// time.
			/// </summary>
			private bool m_begFromStart = true;
			private int m_visValue;
			private EdgeBase m_first;
			private EdgeBase m_last;
			private EdgeBase m_cur;
			private Vertex m_v;

			/// <summary>
			/// Appends to the doubly linked edge list and keeps the tail's next link null so
			/// forward walks stop there.
			/// </summary>
			public virtual void  addEdgeBase(EdgeBase edge)
			{
				if (m_first == null)
				{
					m_first = edge;
					m_last = m_first;
					m_cur = m_first;
					m_first.setPrev(null);
				}
				else
				{
					m_last.setNext(edge);
					edge.setPrev(m_last);
					m_last = edge;
				}
				m_last.setNext(null);
			}
			
			public bool BeginFromStart
			{
				get
				{
					return m_begFromStart;
				}
				
				set
				{
					m_begFromStart = value;
				}
				
			}

			/// <summary>
			/// Returns the first edge in the walk direction (the head when walking forwards, the
			/// tail when walking backwards) and resets the cursor to it.
			/// </summary>
			public virtual EdgeBase getFirstEdge()
			{
				if (m_begFromStart)
				{
					m_cur = m_first;
				}
				else
				{
					m_cur = m_last;
				}
				return m_cur;
			}

            public virtual EdgeBase getLastEdge()
            {
                if (m_begFromStart)
                {
                    m_cur = m_last;
                }
                else
                {
                    m_cur = m_first;
                }
                return m_cur;
            }
            
            /// <summary>
            /// Moves the cursor one step in the walk direction and returns null past the end.
            /// </summary>
            public virtual EdgeBase getNext()
			{
				if (m_begFromStart)
				{
					m_cur = m_cur.getNext();
				}
				else
				{
					m_cur = m_cur.getPrev();
				}
				return m_cur;
			}
			
			public EdgeBase CurrentEdge
			{
				get
				{
					return m_cur;
				}
				
				set
				{
					this.m_cur = value;
				}
				
			}
		
			public int RowVisibility
			{
				get
				{
					return m_visValue;
				}
				
				set
				{
					m_visValue = value;
				}
				
			}
		
			/// <summary>
			/// The row's column-0 vertex, which heads the vertex chain read back by
			/// fillEdgeVertStorage.
			/// </summary>
			public Vertex FirstVertex
			{
				get
				{
					return m_v;
				}
				
				set
				{
					m_v = value;
				}
				
			}
		}
		
		/// <summary> Contain edges of data as consequence of edges creation
		/// </summary>
		public class EdgeData
		{
			/// <summary>
			/// addRow expects both arrays to be allocated and filled. Each row owns its edges,
			/// while a column is shared by the rows.
			/// </summary>
			internal Row[] row;
			internal Column[] column;

            /// <summary>
            /// Builds row idxRow from grid row idx. It creates a leading ray on column 0, one
            /// Edge2Vert per pair of neighbouring vertices on column i, and a trailing ray on the
            /// last column, so colQty vertices give colQty + 1 edges. Vertex i of the row is vertex
            /// number idx + i * rowQty.
            /// </summary>
            private void  addRow(int idx, EdgeVertStorage vertSt, int idxRow)
			{
				// create vertex on space
				row[idxRow].RowVisibility = vertSt.m_visParam[idx];
                Vertex p = new Vertex(vertSt.m_vert, vertSt.m_texVert, idx);
                row[idxRow].FirstVertex = p;

                // create vertex vector edge
                EdgeBase edge = new EdgeVecDir(this.column[0], row[idxRow], p, vertSt.tangDirBeg);
                row[idxRow].addEdgeBase(edge);
                for (int i = 1; i < vertSt.m_colQty; i++)
                {
                    Vertex p_old = p;
                    // create vertex on space
                    p = new Vertex(vertSt.m_vert, vertSt.m_texVert, (idx + (i * vertSt.m_rowQty)));
                    // Linking the vertices lets fillEdgeVertStorage and setTextureCoordinates
                    // reach neighbours without going through the edges.
                    p_old.setNext(p);
                    p.setPrev(p_old);

					// create base edge on space
					edge = new Edge2Vert(this.column[i], row[idxRow], p_old, p);
					row[idxRow].addEdgeBase(edge);
				}

				// create vertex vector edge
				edge = new EdgeVecDir(column[column.Length - 1], row[idxRow], p, vertSt.tangDirEnd);
                row[idxRow].addEdgeBase(edge);
            }
			
			/// <summary>
			/// Interpolates XY (z is not written) and texture from posBot towards posTop by 1/k: k
			/// = 2 gives the midpoint and k = 4 a quarter of the way. Without texture, both texture
			/// outputs become NaN.
			/// </summary>
			private void createEdgeVert(int posBot, int posTop, EdgeVertStorage vertSt, double k, double[] resVert, float[] resText)
			{
				int posBot3 = posBot * 3;
				int posTop3 = posTop * 3;
				double[] botV = new double[]{vertSt.m_vert[posBot3], vertSt.m_vert[posBot3 + 1]};
				double[] topV = new double[]{vertSt.m_vert[posTop3], vertSt.m_vert[posTop3 + 1]};
				
				resVert[0] = botV[0] + (topV[0] - botV[0]) / k;
				resVert[1] = botV[1] + (topV[1] - botV[1]) / k;
				if (vertSt.m_texVert == null)
				{
					resText[0] = Single.NaN;
					resText[1] = Single.NaN;
					return ;
				}
				// Texture arrays hold two floats per vertex, so the offsets are recomputed into
				// the same variables.
				posBot3 = posBot * 2;
				posTop3 = posTop * 2;
				botV[0] = vertSt.m_texVert[posBot3];
				botV[1] = vertSt.m_texVert[posBot3 + 1];
				topV[0] = vertSt.m_texVert[posTop3];
				topV[1] = vertSt.m_texVert[posTop3 + 1];
				
				resText[0] = (float) (botV[0] + (topV[0] - botV[0]) / k);
				resText[1] = (float) (botV[1] + (topV[1] - botV[1]) / k);
			}
			
			/// <summary>
			/// Rewrites grid idx of extVec from these rows. The row count may change, the column
			/// count is kept, and the vertex and visibility arrays are reallocated. A texture array
			/// is reallocated only if one existed.
			/// </summary>
			public virtual void  fillEdgeVertStorage(List<EdgeVertStorage> extVec, int idx)
			{
				EdgeVertStorage storage = extVec[idx];

                // recalculate row and column value
                storage.m_rowQty = row.Length;
                storage.m_visParam = new int[row.Length];

                storage.m_vert = new double[(row.Length * storage.m_colQty) * 3];
                if (storage.m_texVert != null)
                {
                    storage.m_texVert = new float[(row.Length * storage.m_colQty) * 2];
                }
                for (int i = 0; i < row.Length; i++)
                {
                    // Resets the walk direction left behind by the balancer; the vertex chain
                    // itself does not depend on it.
                    row[i].BeginFromStart = true;
                    storage.m_visParam[i] = row[i].RowVisibility;
                    Vertex p = row[i].FirstVertex;
					int idxField = 0;
                    for (int j = 0; j < storage.m_colQty; j++)
                    {
                        // Column-major write matching addEdgeVert: with 3 rows, row 1 column 2 is
                        // vertex 1 + 2*3 = 7, which is doubles 21 to 23. The loop expects each row
                        // chain to hold at least colQty vertices.
                        p.copyCoordToArray(storage.m_vert, (i + idxField));
						p.copyTextureCoordToArray(storage.m_texVert, (i + idxField));
						idxField += storage.m_rowQty;
                        p = p.getNext();
                    }
                }
            }
		}
		
		/// <summary> Class balance borders of sections
		/// </summary>
		private class EdgeDataBalancer
		{
			private EdgeData m_l;
			private EdgeData m_r;
			
			
			public EdgeDataBalancer(EdgeData left, EdgeData right)
			{
				m_l = left; m_r = right;
			}
			
			/// <summary>
			/// Pairs rows by index, so the right section needs at least as many rows as the left.
			/// The left row is walked from its end and the right row from its start, so both walks
			/// begin at the joint between the sections. The loop stops at the first pair that
			/// cannot be joined, and rows already joined stay modified.
			/// </summary>
			public virtual bool balanceEdgesData()
			{
				for (int i = 0; i < m_l.row.Length; i++)
				{
					// set current edge to first
					m_l.row[i].BeginFromStart = false;
					m_r.row[i].BeginFromStart = true;
					if (!intersectRows(m_l.row[i], m_r.row[i]))
						return false;
				}
				return true;
			}
			
			/// <summary>
			/// Snaps values within 1e-4 of 0 or 1 onto that end, then checks the closed range:
			/// -0.00005 passes as 0, while 1.0002 fails.
			/// </summary>
			private bool isPointInsideSegment(double u)
			{
				if (System.Math.Abs(u) < 0.0001)
					u = 0.0;
				
				else if (System.Math.Abs(1.0 - u) < 0.0001)
					u = 1.0;
				
				return u >= 0.0 && u <= 1.0;
			}
			
			private bool intersectEdges(Edge2Vert e1, Edge2Vert e2)
			{
				// A bounding-box rejection runs before the exact test.
				if (!ContUtil.isRectIntersect(e1.m_low, e1.m_high, e2.m_low, e2.m_high, true))
					return false;

                double xa0 = e1.StartVertPtr.x;
                double xa1 = e1.EndVertPtr.x;
                double xb0 = e2.StartVertPtr.x;
                double xb1 = e2.EndVertPtr.x;
                double ya0 = e1.StartVertPtr.y;
                double ya1 = e1.EndVertPtr.y;
                double yb0 = e2.StartVertPtr.y;
                double yb1 = e2.EndVertPtr.y;
                // Finds the XY crossing of the two segments in parametric form: rub is the
                // position along e1 and rvb along e2, both measured from the start vertex.
                // Example: e1 from (0,0) to (2,0) and e2 from (1,-1) to (1,1) give a denominator
                // of 4 and ua = ub = 2, so both positions are 0.5 and the crossing is (1, 0).
                // Segments with |denominator| < 1e-4 count as not crossing.
                double denominator = (yb1 - yb0) * (xa1 - xa0) - (xb1 - xb0) * (ya1 - ya0);
                if (Math.Abs(denominator) < 0.0001)
					return false;

                double ua = ((xb1 - xb0) * (ya0 - yb0) - (yb1 - yb0) * (xa0 - xb0));
                double ub = ((xa1 - xa0) * (ya0 - yb0) - (ya1 - ya0) * (xa0 - xb0));

                double rub = (ua / denominator);
                double rvb = (ub / denominator);

                if (isPointInsideSegment(rub) && isPointInsideSegment(rvb))
                {
                    // find intersect point
                    Vertex v0 = new Vertex((xa0 + rub * (xa1 - xa0)), (ya0 + rub * (ya1 - ya0)), e1.StartVertPtr.z, 0, 0);
                    e1.StartVertPtr.reInitGeom(v0.x, v0.y, v0.z);
					// Only tY is interpolated along the segment; tX keeps its value.
					if (!float.IsNaN(e1.StartVertPtr.tX))
					{
						e1.StartVertPtr.reInitTexture(
							e1.StartVertPtr.tX,
							(float) (e1.StartVertPtr.tY + (rub * (e1.EndVertPtr.tY - e1.StartVertPtr.tY))));
					}
                    
                    e2.StartVertPtr.reInitGeom(v0.x, v0.y, v0.z);
					if (!float.IsNaN(e2.StartVertPtr.tX))
					{
						e2.StartVertPtr.reInitTexture(
							e2.StartVertPtr.tX,
							(float) (e2.StartVertPtr.tY + (rvb * (e2.EndVertPtr.tY - e2.StartVertPtr.tY))));
					}

                    // The bounds must follow the moved vertices for later box tests.
                    e1.updateBound();
                    e2.updateBound();
                    return true;
                }
				
				return false;
			}
		
			/// <summary>
			/// Extrapolates the ray vertex's texture along the line from its neighbour. With k =
			/// |xV - next| / |p - next|, tX is copied from next and tY = next.tY + (p.tY - next.tY)
			/// * k. Example: next.tY 0, p.tY 1 and distances 3 and 2 give k = 1.5 and tY 1.5. It
			/// reads p's position, so it must run before p is moved.
			/// </summary>
			private void setTextureCoordinates(EdgeVecDir e, Vertex xV)
			{
				Vertex p = e.VertPtr;
				if (float.IsNaN(p.tX))
					return ;
				
				// A trailing ray's vertex has no next vertex, so its previous one is used.
				Vertex next = p.getNext();
				if (next == null)
					next = p.getPrev();
				
				double[] v = new double[]{p.x - next.x, p.y - next.y, p.z - next.z};
				float k = (float) (Vectmatr.vectLength(new double[]{xV.x - next.x, xV.y - next.y, xV.z - next.z}) / Vectmatr.vectLength(v));
				if (!float.IsNaN(next.tX))
				{
					p.reInitTexture(next.tX, (next.tY + (p.tY - next.tY) * k));
				}
			}
			
			private bool intersectEdges(EdgeVecDir e1, EdgeVecDir e2)
			{
				initEdges(e1, e2);
				// Solves A1 x + B1 y + C1 = 0 and A2 x + B2 y + C2 = 0 by Cramer's rule, with f as
				// the determinant with its sign flipped. |f| < 1e-4 means the lines are nearly
				// parallel.
				double f = e1.colPtr.B * e2.colPtr.A - e2.colPtr.B * e1.colPtr.A;
				if (System.Math.Abs(f) < 0.0001)
				{
					return false;
				}
                double x = e1.colPtr.C * e2.colPtr.B - e1.colPtr.B * e2.colPtr.C;
                double y = e1.colPtr.A * e2.colPtr.C - e1.colPtr.C * e2.colPtr.A;

                Vertex V = new Vertex(x / f, y / f, e1.VertPtr.z, 0, 0);
                // The crossing is accepted only if it lies ahead on both rays. Texture is updated
                // before reInitGeom, as setTextureCoordinates requires.
                if (e1.isSameDirection(V) && e2.isSameDirection(V))
                {
                    setTextureCoordinates(e1, V);
                    setTextureCoordinates(e2, V);
                    e1.VertPtr.reInitGeom(V.x, V.y, V.z);
                    e2.VertPtr.reInitGeom(V.x, V.y, V.z);
                    return true;
                }

                return false;
            }
			
			private bool intersectEdges(EdgeVecDir e1, Edge2Vert e2)
			{
				initEdges(e1, e2);
				double f = e1.colPtr.B * e2.colPtr.A - e2.colPtr.B * e1.colPtr.A;
				if (System.Math.Abs(f) < 0.0001)
				{
					return false;
				}
                double x = e1.colPtr.C * e2.colPtr.B - e1.colPtr.B * e2.colPtr.C;
                double y = e1.colPtr.A * e2.colPtr.C - e1.colPtr.C * e2.colPtr.A;

                Vertex V = new Vertex(x / f, y / f, e1.VertPtr.z, 0, 0);
                double[] v = new double[]{V.x, V.y, V.z};
                // The crossing must lie ahead on the ray and inside e2's bounding box, tested as a
                // zero-size box. Its z is the ray vertex's z.
                if (e1.isSameDirection(V) && ContUtil.isRectIntersect(e2.m_low, e2.m_high, v, v, true))
                {
                    setTextureCoordinates(e1, V);
                    e1.VertPtr.reInitGeom(V.x, V.y, V.z);
                    Vertex sV = e2.StartVertPtr;
                    Vertex eV = e2.EndVertPtr;

                    // k is the fraction of e2 from its start to the crossing and is used for tY
                    // before the start vertex moves. Only e2's start vertex moves; its end vertex
                    // stays.
                    double[] dist = new double[]{eV.x - sV.x, eV.y - sV.y, eV.z - sV.z};
                    float k = (float) (Vectmatr.vectLength(new double[]
                    {V.x - sV.x, V.y - sV.y, V.z - sV.z}) / Vectmatr.vectLength(dist));
                    if (!float.IsNaN(sV.tX))
                    {
                        sV.reInitTexture(sV.tX, sV.tY + ((eV.tY - sV.tY) * k));
                    }
                    sV.reInitGeom(V.x, V.y, V.z);
                    e2.updateBound();
                    return true;
                }

                return false;
			}
			
			/// <summary>
			/// A and B are set once per column, by whichever edge reaches this point first, and are
			/// reused for the column's other edges. C is recomputed on every call so the line
			/// passes through the current edge's vertex.
			/// </summary>
			private void initEdges(EdgeBase e1, EdgeBase e2)
			{
				if (!e1.colPtr.m_inited)
				{
					e1.set_AB_ToCol();
					e1.colPtr.m_inited = true;
				}
				if (!e2.colPtr.m_inited)
				{
					e2.set_AB_ToCol();
					e2.colPtr.m_inited = true;
				}
				e1.set_C_ToCol();
				e2.set_C_ToCol();
			}
		
			/// <summary>
			/// Dispatches on the pair of edge types; for a segment and a ray, the ray is passed
			/// first. A disabled edge never matches.
			/// </summary>
			public virtual bool intersectEdges(EdgeBase e1, EdgeBase e2)
			{
				// check if the edges can take part in intersection method
				if (!e1.m_canIntersect || !e2.m_canIntersect)
					return false;

                if (e1 is Edge2Vert && e2 is Edge2Vert)
                    return intersectEdges((Edge2Vert)e1, (Edge2Vert)e2);

                if (e1 is EdgeVecDir && e2 is EdgeVecDir)
                    return intersectEdges((EdgeVecDir)e1, (EdgeVecDir)e2);

                if (e1 is EdgeVecDir)
                    return intersectEdges((EdgeVecDir)e1, (Edge2Vert)e2);
                return intersectEdges((EdgeVecDir)e2, (Edge2Vert)e1);
            }
			
			/// <summary>
			/// Collapses each edge walked before e onto e's start or ray vertex, which is already
			/// at the crossing, copies that vertex's texture, and disables those edges. This trims
			/// the part of the row beyond the crossing. The walk uses the row cursor and direction,
			/// so e must be reachable in that direction.
			/// </summary>
			private void moveEdges(Row r, EdgeBase e)
			{
				Vertex V = null;
				if (e is EdgeVecDir)
				{
					V = ((EdgeVecDir) e).VertPtr;
				}
				else if (e is Edge2Vert)
				{
					V = ((Edge2Vert) e).StartVertPtr;
				}
				
				for (EdgeBase E = r.getFirstEdge(); E != e; E = r.getNext())
				{
					if (E is EdgeVecDir)
					{
						((EdgeVecDir) E).VertPtr.reInitGeom(V.x, V.y, V.z);
						((EdgeVecDir) E).VertPtr.reInitTexture(V.tX, V.tY);
					}
					else if (E is Edge2Vert)
					{
						((Edge2Vert) E).StartVertPtr.reInitGeom(V.x, V.y, V.z);
						((Edge2Vert) E).StartVertPtr.reInitTexture(V.tX, V.tY);
						((Edge2Vert) E).EndVertPtr.reInitGeom(V.x, V.y, V.z);
						((Edge2Vert) E).EndVertPtr.reInitTexture(V.tX, V.tY);
					}
					// every intersected and expanded and shinked edge must not participate 
					// in intersections procedure now
					E.setCanIntersect(false);
				}
			}
		
			private bool intersectRows(Row r1, Row r2)
			{
				// The first edges in walk order are the rays at the joint: the left row's trailing
				// ray and the right row's leading ray, as addRow builds them; the casts below rely
				// on that.
				EdgeBase e1 = r1.getFirstEdge();
				EdgeBase e2 = r2.getFirstEdge();

				if (e1 == null || e2 == null)
					return false;

				Vertex v1 = ((EdgeVecDir) e1).VertPtr;
				Vertex v2 = ((EdgeVecDir) e2).VertPtr;
				// first vertex of both rows are ideantical
				if (v1 != null && v2 != null && v1.Equals(v2))
					return true;

				EdgeVecDir firstVer1 = (EdgeVecDir) e1;
				EdgeVecDir firstVer2 = (EdgeVecDir) e2;

				// first and second vertexes of both rows diferrs 
				if (Math.Abs(Vectmatr.getCos(firstVer1.DirPtr, firstVer2.DirPtr) + 1) < 0.001)
				{
					// The rays point in opposite directions (cosine within 0.001 of -1), so the
					// right row's joint vertex is snapped onto the left one.
					Vertex vert = firstVer1.VertPtr;
					firstVer2.VertPtr.reInitGeom(vert.x, vert.y, vert.z);
					return true;
				}

                // Phase one searches only about half of each row from the joint: with 9 columns,
                // count is 5 edges, including the ray that is skipped. The first crossing pair of
                // segments is moved to the crossing, and both rows are trimmed.
                int count1 = r1.m_parent.column.Length / 2 + 1;
                int count2 = r2.m_parent.column.Length / 2 + 1;
                for (int i1 = 0; ((e1 != null) && (i1 != count1)); e1 = r1.getNext(), i1++)
                {
                    if (e1 is EdgeVecDir)
                    {
                        continue;
                    }
                    int i2 = 0;
                    for (e2 = r2.getFirstEdge(); ((e2 != null) && (i2 != count2)); e2 = r2.getNext(), i2++)
                    {
                        if (!(e2 is EdgeVecDir) && intersectEdges(e1, e2))
                        {
                            moveEdges(r1, e1);
                            moveEdges(r2, e2);
                            return true;
                        }
                    }
                }

                // Phase two tests the two joint rays against each other; no trimming is needed
                // because only the ray vertices move.
                e1 = r1.getFirstEdge();
                e2 = r2.getFirstEdge();
                if (intersectEdges(e1, e2))
                {
                    return true;
                }

                // Phase three walks both rows in step, testing each joint ray against the other
                // row's segments and trimming the row whose segment was hit. A row stops advancing
                // at its trailing ray, and the loop ends once both rows have reached one.
                EdgeBase E1 = r1.getNext();
                EdgeBase E2 = r2.getNext();
                while (!(E1 is EdgeVecDir) || !(E2 is EdgeVecDir))
                {
                    if (!(E2 is EdgeVecDir))
                    {
                        if (intersectEdges(e1, E2))
                        {
                            moveEdges(r2, E2);
                            return true;
                        }
                    }
                    if (!(E1 is EdgeVecDir))
                    {
                        if (intersectEdges(e2, E1))
                        {
                            moveEdges(r1, E1);
                            return true;
                        }
                    }
                    if (!(E1 is EdgeVecDir))
                    {
                        E1 = r1.getNext();
                    }
                    if (!(E2 is EdgeVecDir))
                    {
                        E2 = r2.getNext();
                    }
                }
                return false;
            }
		}
	}
}
