/*
 * Draws one host-to-host link onto a Graphics surface in two coordinate sets, a plain set and an
 * "Si" set, and keeps its access VLAN (_AVlan) and tagged VLAN list (TVlans) in step with related
 * lines. The public draw methods first filter on cfg.data.LiID and host flags, then choose a pen
 * and pass it to a shared routine that draws the main segment and at most one extra stub. The VLAN
 * setters check input unless SVM.IsInternalDoing is set and add new VLAN numbers to MDB.DB.VlanDL.
 * They then copy the result to channel members, the L1 chain or the reverse-direction pair line.
 * Port and pair lookups are cached in fields, and GetPortCS clears the pair cache before resolving
 * it again.
 */
namespace NetworkDesignAutomation.DataBase
{
	using CommonClass;
	using NetworkDesignAutomation.CustomControl;
	using NetworkDesignAutomation.Extensions;
	using NetworkDesignAutomation.Property;
	using NetworkDesignAutomation.UI;
	using System;
	using System.Collections.Generic;
	using System.Drawing;
	using System.Linq;
	using System.Xml.Serialization;
	using static global::NetworkDesignAutomation.Common.GLN;
	using GLN = Common.GLN;

	/// <summary>
	/// ネットワーク構成の物理/論理リンクのデータを保持するクラス
	/// </summary>
	public partial class ItemsPortDL : BsItemsLine
	{
		#region "描画メソッド"
		/// <summary>
		/// A null Graphics throws before any other check. The link is drawn only when its LiID
		/// equals cfg.data.LiID and both hosts are visible and not predicted, and IsDrawed is set
		/// only in that case, so a skipped link keeps its old IsDrawed value.
		/// </summary>
		public void Draw(Graphics grap)
		{
			if ((grap == null))
			{
				throw new ArgumentNullException();
			}
			else if (cfg.data.LiID != LiID)
			{
				return;
			}
			else if (SrcHostCS.IsPredict || DstHostCS.IsPredict)
			{
				return;
			}
			else if (!SrcHostCS.IsVisible || !DstHostCS.IsVisible)
			{
				return;
			}
			else
			{
				CommonDrawLine(grap, DefinePen(0));
				IsDrawed = true;
			}
		}

		/// <summary>
		/// Uses the Si flags and coordinates and DefinePen(1), then writes both port names with
		/// their positions truncated to int; unlike Draw it never touches IsDrawed.
		/// </summary>
		public void SiDraw(Graphics grap)
		{
			if ((grap == null))
			{
				throw new ArgumentNullException();
			}
			else if (cfg.data.LiID != LiID)
			{
				return;
			}
			else if (SrcHostCS.IsSiPredict || DstHostCS.IsSiPredict)
			{
				return;
			}
			else if (!SrcHostCS.IsSiVisible || !DstHostCS.IsSiVisible)
			{
				return;
			}
			else
			{
				CommonSiDrawLine(grap, DefinePen(1));
				// Each call creates new fonts sized by the per-port font sizes and disposes them
				// once both names are written.
				Font f = new Font("メイリオ", SrcPortFontSize);
				Font f2 = new Font("メイリオ", DstPortFontSize);
				grap.DrawString(SrcPortName, f, Brushes.Black, (int)SrcPortLeft, (int)SrcPortTop);
				grap.DrawString(DstPortName, f2, Brushes.Black, (int)DstPortLeft, (int)DstPortTop);
				f.Dispose();
				f2.Dispose();
			}
		}

		/// <summary>
		/// Unlike Draw, there is no predict check, and the pen colour comes from the current VLAN
		/// selection.
		/// </summary>
		public void DrawInVlanCanvas(Graphics grap)
		{
			if ((grap == null))
			{
				throw new ArgumentNullException();
			}
			else if (cfg.data.LiID != LiID)
			{
				return;
			}
			else if (!SrcHostCS.IsVisible || !DstHostCS.IsVisible)
			{
				return;
			}
			else
			{
				CommonDrawLine(grap, DefinePenInVlanCanvas());
			}
		}

		public void SiDrawInVlanCanvas(Graphics grap)
		{
			if ((grap == null))
			{
				throw new ArgumentNullException();
			}
			else if (cfg.data.LiID != LiID)
			{
				return;
			}
			else if (!SrcHostCS.IsSiVisible || !DstHostCS.IsSiVisible)
			{
				return;
			}
			else
			{
				CommonSiDrawLine(grap, DefinePenInVlanCanvas());
			}
		}

		/// <summary>
		/// Takes ownership of bPen and disposes it at the end, so every caller must pass a freshly
		/// created pen. The dash style is set from the line types and Speed before anything is
		/// drawn.
		/// </summary>
		private void CommonDrawLine(Graphics grap, Pen bPen)
		{
			bPen.DashStyle = cfg.GetStyle(LineType1, LineType2, Speed);
			// In easy mode on the physical topology, parallel links collapse into one drawing. A
			// LineCount of 1 gives a single line, more than 1 gives two lines offset by Weight on
			// each side, and 0 or less draws nothing. Example: vertical, bX = 100, Weight = 3
			// gives lines at x = 97 and x = 103.
			if (cfg.data.IsEasyMode && SVM.TopologyType == TYPE_PHY)
			{
				if (LineCount == 1)
				{
					grap.DrawLine(bPen, bX, bY, eX, eY);
				}
				else if (LineCount > 1)
				{
					if (IsVirtical)
					{
						grap.DrawLine(bPen, bX - Weight, bY, eX - Weight, eY);
						grap.DrawLine(bPen, bX + Weight, bY, eX + Weight, eY);
					}
					else
					{
						grap.DrawLine(bPen, bX, bY - Weight, eX, eY - Weight);
						grap.DrawLine(bPen, bX, bY + Weight, eX, eY + Weight);
					}
					// Above two links a red "xN" label is centred on CenterX/CenterY, for example
					// "x4" when LineCount is 4, measured and drawn with the source host's font
					// size.
					if (LineCount > 2)
					{
						Font font = new Font("メイリオ", SrcHostCS.FontSize);
						SizeF strSize = grap.MeasureString("x" + LineCount.ToString(), font);
						RectangleF rect = new RectangleF(CenterX - strSize.Width / 2f, CenterY - strSize.Height / 2f, strSize.Width, strSize.Height);
						grap.DrawString("x" + LineCount.ToString(), font, Brushes.Red, rect, Common.CRF.FN);
						font.Dispose();
					}
				}
			}
			else
			{
				// At most one extra segment is drawn before the main line: detour wins over a
				// crowded begin, which wins over a crowded end. A detour adds stubs of length
				// DetourH at both ends, going to smaller y in vertical layout and to smaller x
				// otherwise.
				if (IsDetour)
				{
					if (cfg.data.IsVirtical)
					{
						grap.DrawLine(bPen, bX, bY - DetourH, bX, bY);
						grap.DrawLine(bPen, eX, eY - DetourH, eX, eY);
					}
					else
					{
						grap.DrawLine(bPen, bX - DetourH, bY, bX, bY);
						grap.DrawLine(bPen, eX - DetourH, eY, eX, eY);
					}
				}
				else if (IsBeginCrowded)
				{
					// Position 0 uses the host Top, 1 Bottom, 2 Left, and any other value Right.
					// The stub runs from that host edge to the line endpoint.
					if (BeginPosition == 0)
					{
						grap.DrawLine(bPen, bX, SrcHostCS.Top, bX, bY);
					}
					else if (BeginPosition == 1)
					{
						grap.DrawLine(bPen, bX, SrcHostCS.Bottom, bX, bY);
					}
					else if (BeginPosition == 2)
					{
						grap.DrawLine(bPen, SrcHostCS.Left, bY, bX, bY);
					}
					else
					{
						grap.DrawLine(bPen, SrcHostCS.Right, bY, bX, bY);
					}
				}
				else if (IsEndCrowded)
				{
					if (EndPosition == 0)
					{
						grap.DrawLine(bPen, eX, DstHostCS.Top, eX, eY);
					}
					else if (EndPosition == 1)
					{
						grap.DrawLine(bPen, eX, DstHostCS.Bottom, eX, eY);
					}
					else if (EndPosition == 2)
					{
						grap.DrawLine(bPen, DstHostCS.Left, eY, eX, eY);
					}
					else
					{
						grap.DrawLine(bPen, DstHostCS.Right, eY, eX, eY);
					}
				}
				// Outside easy mode the main segment is always drawn, after any stub.
				grap.DrawLine(bPen, bX, bY, eX, eY);
			}
			bPen.Dispose();
		}

		/// <summary>
		/// Si counterpart of CommonDrawLine with the same stub priority and position codes, but no
		/// easy-mode branch; it also disposes the pen it is given.
		/// </summary>
		private void CommonSiDrawLine(Graphics grap, Pen bPen)
		{
			bPen.DashStyle = cfg.GetStyle(LineType1, LineType2, Speed);
			if (IsSiDetour)
			{
				if (cfg.data.IsVirtical)
				{
					grap.DrawLine(bPen, SibX, SibY - DetourSiH, SibX, SibY);
					grap.DrawLine(bPen, SieX, SieY - DetourSiH, SieX, SieY);
				}
				else
				{
					grap.DrawLine(bPen, SibX - DetourSiH, SibY, SibX, SibY);
					grap.DrawLine(bPen, SieX - DetourSiH, SieY, SieX, SieY);
				}
			}
			else if (IsSiBeginCrowded)
			{
				if (SiBeginPosition == 0)
				{
					grap.DrawLine(bPen, SibX, SrcHostCS.SiTop, SibX, SibY);
				}
				else if (SiBeginPosition == 1)
				{
					grap.DrawLine(bPen, SibX, SrcHostCS.SiBottom, SibX, SibY);
				}
				else if (SiBeginPosition == 2)
				{
					grap.DrawLine(bPen, SrcHostCS.SiLeft, SibY, SibX, SibY);
				}
				else
				{
					grap.DrawLine(bPen, SrcHostCS.SiRight, SibY, SibX, SibY);
				}
			}
			else if (IsSiEndCrowded)
			{
				if (SiEndPosition == 0)
				{
					grap.DrawLine(bPen, SieX, DstHostCS.SiTop, SieX, SieY);
				}
				else if (SiEndPosition == 1)
				{
					grap.DrawLine(bPen, SieX, DstHostCS.SiBottom, SieX, SieY);
				}
				else if (SiEndPosition == 2)
				{
					grap.DrawLine(bPen, DstHostCS.SiLeft, SieY, SieX, SieY);
				}
				else
				{
					grap.DrawLine(bPen, DstHostCS.SiRight, SieY, SieX, SieY);
				}
			}
			grap.DrawLine(bPen, SibX, SibY, SieX, SieY);
			bPen.Dispose();
		}
		#endregion //描画メソッド

		#region "コマンドメソッド"
		/// <summary>
		/// The access VLAN falls back to 0 only if it matches, and every copy of vlan leaves
		/// TVlans. The same is done to each channel member when ChannelNumber &gt; 0, otherwise to
		/// the pair line; L1 chains are not visited here.
		/// </summary>
		public virtual void RemoveVlan(int vlan)
		{
			if (_AVlan == vlan)
				_AVlan = 0;
			TVlans.RemoveAll(c => c == vlan);
			if (ChannelNumber > 0)
			{
				ChannelPortDLs.Where(c => c._AVlan == vlan).ForEach(c => c._AVlan = 0);
				ChannelPortDLs.ForEach(c => c.TVlans.RemoveAll(d => d == vlan));
			}
			else if (PairPortDL != null)
			{
				if (PairPortDL._AVlan == vlan)
				{
					PairPortDL._AVlan = 0;
				}
				PairPortDL.TVlans.RemoveAll(c => c == vlan);
			}
		}

		/// <summary>
		/// A VLAN already tagged is ignored. Otherwise the updated TVlans is assigned to the
		/// channel members and L1 chain, or to the pair line, using the same order of cases as
		/// SetTVlans.
		/// </summary>
		public virtual void AddTagVlan(int vlan)
		{
			if (TVlans.Contains(vlan))
				return;
			TVlans.Add(vlan);
			if (ChannelNumber > 0)
			{
				ChannelPortDLs.ForEach(c => c.TVlans = TVlans);
				if (ChannelPortDLs.Any(c => c.SrcHostCS.IsL1Device || c.DstHostCS.IsL1Device))
				{
					GetL1Lines().ForEach(c => c.TVlans = TVlans);
				}
			}
			else if (SrcHostCS.IsL1Device || DstHostCS.IsL1Device)
			{
				GetL1Lines().ForEach(c => c.TVlans = TVlans);
			}
			else if (PairPortDL != null)
			{
				PairPortDL.TVlans = TVlans;
			}
		}
		#endregion //コマンドメソッド

		#region "その他メソッド"

		/// <summary>
		/// 接続ポートと対向回線を取得し直す
		/// </summary>
		/// <remarks></remarks>
		public void GetPortCS()
		{
			// Clearing the cached pair makes GetPairPortDL search again. The pair is resolved only
			// after both ports have been re-read.
			_PairPortDL = null;
			GetSrcPortCSafterImport();
			GetDstPortCSafterImport();
			GetPairPortDL();
		}

		/// <summary>
		/// Returns the cached port if set. Otherwise it scans hosts that have at least one
		/// non-vacant port and takes the first non-vacant port whose ID is SrcPortID. A null result
		/// is not cached, so a later call searches again.
		/// </summary>
		private ItemsPorts GetSrcPortCS()
		{
			if (_SrcPortCS != null)
				return _SrcPortCS;
			foreach (var hostPorts in MDB.DB.HostPortDic.Values.Where(c => c.Any(d => !d.IsVacant)))
			{
				var src = hostPorts.FirstOrDefault(c => !c.IsVacant && c.ID == SrcPortID);
				if (src != null)
				{
					_SrcPortCS = src;
					return src;
				}
			}
			return null;
		}

		private ItemsPorts GetDstPortCS()
		{
			if (_DstPortCS != null)
				return _DstPortCS;
			foreach (var hostPorts in MDB.DB.HostPortDic.Values.Where(c => c.Any(d => !d.IsVacant)))
			{
				var dst = hostPorts.FirstOrDefault(c => !c.IsVacant && c.ID == DstPortID);
				if (dst != null)
				{
					_DstPortCS = dst;
					return dst;
				}
			}
			return null;
		}

		/// <summary>
		/// In internal mode the value is parsed (default 0) and stored with no check, no VlanDL
		/// entry and no propagation. Null sets 0. An invalid value, or one already in TVlans, is
		/// ignored, so one VLAN is never both access and tagged on this line. A new number is added
		/// to VlanDL when no entry has an equal VlanNo string.
		/// </summary>
		private void SetAVlan(string value)
		{
			if (SVM.IsInternalDoing)
			{
				_AVlan = value.ParseEx(0);
				return;
			}
			else if (value.Null())
			{
				_AVlan = 0;
			}
			else if (!Common.CFV.CheckIsValidVlan(value))
			{
				return;
			}
			else if (TVlans.Contains(value.ParseEx(0)))
			{
				return;
			}
			else
			{
				_AVlan = value.ParseEx(0);
				if (!MDB.DB.VlanDL.Any(c => c.VlanNo == value))
				{
					MDB.DB.VlanDL.Add(new ItemsVlan() { VlanNo = value });
				}
			}
			// Reached only after a null or accepted value. The new access VLAN is copied to the
			// channel members and, if any of them touches an L1 device, to the whole L1 chain;
			// without a channel it goes to the L1 chain or the pair line.
			if (ChannelNumber > 0)
			{
				ChannelPortDLs.ForEach(c => c._AVlan = _AVlan);
				if (ChannelPortDLs.Any(c => c.SrcHostCS.IsL1Device || c.DstHostCS.IsL1Device))
				{
					GetL1Lines().ForEach(c => c._AVlan = _AVlan);
				}
			}
			else if (SrcHostCS.IsL1Device || DstHostCS.IsL1Device)
			{
				GetL1Lines().ForEach(c => c._AVlan = _AVlan);
			}
			else if (PairPortDL != null)
			{
				PairPortDL._AVlan = _AVlan;
			}
		}

		/// <summary>
		/// With no arguments it starts from this line: for each channel member, or for this line
		/// alone, it adds the line and its pair and recurses into any end host that is an L1
		/// device. With a masterHost that is not an L1 device it throws ArgumentException.
		/// </summary>
		private List<ItemsPortDL> GetL1Lines(ItemsPortDL masterLine = null, ItemsHostDL masterHost = null)
		{
			if (masterHost != null && !masterHost.IsL1Device)
				throw new ArgumentException();
			var result = new List<ItemsPortDL>();
			if (masterLine == null)
			{
				masterLine = this;
				if (ChannelNumber > 0)
				{
					foreach (var child in ChannelPortDLs)
					{
						result.Add(child);
						result.Add(child.PairPortDL);
						if (child.SrcHostCS.IsL1Device)
						{
							result.AddRange(GetL1Lines(child, child.SrcHostCS));
						}
						if (child.DstHostCS.IsL1Device)
						{
							result.AddRange(GetL1Lines(child, child.DstHostCS));
						}
					}
				}
				else
				{
					result.Add(this);
					result.Add(PairPortDL);
					if (SrcHostCS.IsL1Device)
					{
						result.AddRange(GetL1Lines(masterLine, masterLine.SrcHostCS));
					}
					if (DstHostCS.IsL1Device)
					{
						result.AddRange(GetL1Lines(masterLine, masterLine.DstHostCS));
					}
				}
			}
			else if (masterLine.SrcHostCS == masterHost)
			{
				// The next hop is a connected port on the L1 host with the same L1 port ID as this
				// end, excluding the port that leads back to the line's far end. The line starting
				// at that port and its pair are added, and the walk goes on from its destination
				// host. The walk ends when no such port exists.
				var port = masterHost.Ports.FirstOrDefault(c => c.DstPort != masterLine.DstPortCS && c.L1portID == masterLine.SrcL1ID && c.IsConnected);
				if (port == null)
					return result;
				var cld = MDB.DB.PortDL.First(c => c.SrcPortCS == port);
				result.Add(cld);
				result.Add(cld.PairPortDL);
				if (cld.DstHostCS.IsL1Device)
				{
					result.AddRange(GetL1Lines(cld, cld.DstHostCS));
				}
			}
			else if (masterLine.DstHostCS == masterHost)
			{
				var port = masterHost.Ports.FirstOrDefault(c => c.DstPort != masterLine.SrcPortCS && c.L1portID == masterLine.DstL1ID && c.IsConnected);
				if (port == null)
					return result;
				var cld = MDB.DB.PortDL.First(c => c.SrcPortCS == port);
				result.Add(cld);
				result.Add(cld.PairPortDL);
				if (cld.DstHostCS.IsL1Device)
				{
					result.AddRange(GetL1Lines(cld, cld.DstHostCS));
				}
			}
			return result;
		}

		/// <summary>
		/// In internal mode one number is parsed and added only if it is above 0 and not present,
		/// and nothing is propagated. Otherwise non-empty input that parses to no VLANs is
		/// rejected. A list containing the current access VLAN is rejected as a whole. An accepted
		/// list replaces TVlans, and each number missing from VlanDL is added.
		/// </summary>
		private void SetTVlans(string value)
		{
			if (SVM.IsInternalDoing)
			{
				if (value.ParseEx(-1) > 0)
				{
					if (!TVlans.Contains(value.ParseEx(-1)))
						TVlans.Add(value.ParseEx(-1));
				}
				return;
			}
			else
			{
				var vlans = COM.GetVlans(value);
				if (!value.Null() && vlans.Null())
				{
					return;
				}
				else if (vlans.Contains(_AVlan))
				{
					return;
				}
				else
				{
					TVlans = vlans;
					foreach (var vlan in TVlans)
					{
						if (!MDB.DB.VlanDL.Any(c => c.VlanNo.CompInt(vlan)))
						{
							MDB.DB.VlanDL.Add(new ItemsVlan { VlanNo = vlan.ToString() });
						}
					}
				}
			}
			if (ChannelNumber > 0)
			{
				ChannelPortDLs.ForEach(c => c.TVlans = TVlans);
				if (ChannelPortDLs.Any(c => c.SrcHostCS.IsL1Device || c.DstHostCS.IsL1Device))
				{
					GetL1Lines().ForEach(c => c.TVlans = TVlans);
				}
			}
			else if (SrcHostCS.IsL1Device || DstHostCS.IsL1Device)
			{
				GetL1Lines().ForEach(c => c.TVlans = TVlans);
			}
			else if (PairPortDL != null)
			{
				PairPortDL.TVlans = TVlans;
			}
		}

		/// <summary>
		/// Colour priority: focus is blue (width 2); an access match is red (2); all selected VLANs
		/// tagged is light green (2). Otherwise the pen is orange (1) for a non-default VLAN and
		/// black (1) for the default.
		/// </summary>
		private Pen DefinePenInVlanCanvas()
		{
			Pen pen = null;
			if (Focus)
			{
				pen = new Pen(Color.Blue, 2f);
			}
			else if (ContainsVlan == 1)
			{
				pen = new Pen(Color.Red, 2f);
			}
			else if (ContainsVlan == 2)
			{
				pen = new Pen(Color.LightGreen, 2f);
			}
			else
			{
				if (!IsDefaultVlan)
				{
					pen = new Pen(Color.Orange, 1f);
				}
				else
				{
					pen = new Pen(Color.Black, 1f);
				}
			}
			return pen;
		}

		/// <summary>
		/// Example: with selection {10} and _AVlan 10 the result is 1. With selection {10, 20} and
		/// TVlans {10, 20, 30} it is 2. A selection of two VLANs never gives 1.
		/// </summary>
		private int GetContainsVlan()
		{
			if (SVM.SelectedVlan.Null())
			{
				return 0;
			}
			if (SVM.SelectedVlan.Count == 1 && SVM.SelectedVlan.Any(c => c == _AVlan))
			{
				return 1;
			}
			if (SVM.SelectedVlan.All(c => TVlans.Contains(c)))
			{
				return 2;
			}
			return 0;
		}

		/// <summary>
		/// Gives the same key for both directions: ports 7 and 3 yield "3_7" whichever one is the
		/// source.
		/// </summary>
		private string GetPairID()
		{
			if (SrcPortID < DstPortID)
			{
				return SrcPortID.ToString() + "_" + DstPortID.ToString();
			}
			else
			{
				return DstPortID.ToString() + "_" + SrcPortID.ToString();
			}
		}

		/// <summary>
		/// The pair is the line whose source and destination port IDs are this line's, swapped.
		/// Outside internal mode a missing pair is created through AddPairPort before the lookup. A
		/// null result is not cached.
		/// </summary>
		private ItemsPortDL GetPairPortDL()
		{
			if (_PairPortDL == null)
			{
				if (!SVM.IsInternalDoing && !MDB.DB.PortDL.Any(c => c.SrcPortID == DstPortID && c.DstPortID == SrcPortID))
				{
					MDB.DB.PortDL.AddPairPort(this);
				}
				_PairPortDL = MDB.DB.PortDL.FirstOrDefault(c => c.SrcPortID == DstPortID && c.DstPortID == SrcPortID);
			}
			return _PairPortDL;
		}

		/// <summary>
		/// LIを設定
		/// </summary>
		/// <remarks></remarks>
		private void SetLI(string value)
		{
			// Empty input, an unknown LargeItem or the LI already set all return with no change.
			if (value.Null())
			{
				return;
			}
			ItemsLI li = MDB.DB.LIDL.FirstOrDefault(c => c.LargeItem == value);
			if (li == null)
			{
				return;
			}
			else if (LiID == li.ID)
			{
				return;
			}
			LiID = li.ID;
			if (PairPortDL != null)
			{
				PairPortDL.LiID = li.ID;
			}
			// The current LI selection is saved and cfg.data.LiID is switched to the new LI while
			// hidden end hosts are placed at (1, 1) and made visible. The saved selection is
			// restored afterwards.
			int selectID = cfg.data.LiID;
			cfg.data.LiID = li.ID;
			if (!SrcHostCS.IsVisible)
			{
				SrcHostCS.X = 1f;
				SrcHostCS.Y = 1f;
				SrcHostCS.IsVisible = true;
			}
			if (!DstHostCS.IsVisible)
			{
				DstHostCS.X = 1f;
				DstHostCS.Y = 1f;
				DstHostCS.IsVisible = true;
			}
			cfg.data.LiID = selectID;
		}
		#endregion //その他メソッド
	}
}
