/*
 * Works out the cutting allowance for one cut from the settings held in an IAutoAllowance. The
 * settings can add a regime (direct or cross cut) part and an edge part for up to two edges, then
 * a fixed delta. Setting Manager first also takes the allowance settings from the task's
 * operation. Configure shows the settings dialog and raises AllowanceChanged when it is confirmed.
 * Summary builds a short text of the parts that are switched on.
 */
using System;
using CyteRel.WinApp;
using CyteRel.Works.Core.Measures;
using CyteRel.Works.Core;
using CyteRel.Works.Manufacturing;
using CyteRel.bCUT.Controls;
using CyteRel.bCUT.Properties;

namespace CyteRel.bCUT
{
	internal class AllowanceManager {
		private ICuttingTaskManager _manager;
		private IAutoAllowance _autoAllowance;

		public AllowanceManager() 
		{
		}

		public ICuttingTaskManager Manager {
			get {
				return _manager;
			}
			// Reads value.Operation, so a null manager throws here; the AutoAllowance setter can
			// later replace the settings taken from it.
			set {
				this._manager = value;
				this._autoAllowance = value.Operation.AutoAllowance;
			}
		}

		/// <summary>
		/// f and s are edge alias indices, with -1 meaning no edge on that side. Any exception is
		/// reported and the value reached so far is returned, which is zero if the failure came
		/// before the mode step.
		/// </summary>
		public MeasuredValue GetAllowance(bool directCut, int f, int s) {
			MeasuredValue result = MeasureSystem.Length.CreateDefault(0.0);
			MeasuredValue regimeValue = MeasureSystem.Length.CreateDefault(0.0);
			MeasuredValue edgesValue = MeasureSystem.Length.CreateDefault(0.0);

			try {
				if (this.AutoAllowance.UseRegime) {
					SawingProcess sawingRegime = this._manager.CuttingManager.SawingRegime;
					if (sawingRegime != null) {
						regimeValue = directCut ? sawingRegime.DirectCut.Allowance : sawingRegime.CrossCut.Allowance;
					}
				}
				if (this.AutoAllowance.UseEdges) {
					if (f != -1) {
						EdgeAlias firstEdge = this._manager.Operation.EdgeCovering.GetAlias(f);
						if (firstEdge != null) {
							edgesValue = edgesValue + firstEdge.Allowance;
						}
					}
					if (s != -1) {
						EdgeAlias secondEdge = this._manager.Operation.EdgeCovering.GetAlias(s);
						if (secondEdge != null) {
							edgesValue = edgesValue + secondEdge.Allowance;
						}
					}
				}
				// With regime 4 and edges 1+1=2, RegimeAndEdges gives 6 and any other mode gives
				// the larger part, 4.
				if (this.AutoAllowance.Mode == AllowanceCalcMode.RegimeAndEdges) {
					result = (regimeValue + edgesValue);
				}
				else {
					result = ((regimeValue > edgesValue) ? regimeValue : edgesValue);
				}
				if (this.AutoAllowance.AddValue) {
					// The delta is added twice, so a delta of 0.5 adds 1.
					result += (this.AutoAllowance.DeltaValue * 2.0);
				}
			}
			catch (Exception ex) {
				Report.Exception(ex);
			}
			return result;
		}

		public void Configure(object sender, EventArgs e) {
			AllowanceForm form = new AllowanceForm(this._autoAllowance);
			// Only an OK result with at least one subscriber raises the event.
			if (form.ShowDialog() == System.Windows.Forms.DialogResult.OK && this.AllowanceChanged != null) {
				this.AllowanceChanged(this, EventArgs.Empty);
			}
		}

		public string Summary {
			get {
				System.Text.StringBuilder sb = new System.Text.StringBuilder();
				if (this.AutoAllowance.UseRegime) {
					sb.Append(Strings.Machine);
				}
				if (this.AutoAllowance.UseEdges) {
					// Parts are joined with "+", for example machine+edges+delta, and the string
					// is empty when nothing is on.
					if (sb.Length > 0) {
						sb.Append("+");
					}
					sb.Append(Strings.Edges);
				}
				if (this.AutoAllowance.AddValue) {
					if (sb.Length > 0) {
						sb.Append("+");
					}
					sb.Append(this.AutoAllowance.DeltaValue.FormatAs("T", Settings.DefaultLengthUnit));
				}
				return sb.ToString();
			}
		}

		public event EventHandler AllowanceChanged;

		public IAutoAllowance AutoAllowance {
			get {
				return this._autoAllowance;
			}
			set {
				this._autoAllowance = value;
			}
		}
	}
}
