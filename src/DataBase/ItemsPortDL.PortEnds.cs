/*
 * Works out, for one connection line, everything derived from its two ends: which port and host
 * each end refers to, whether the line is shown, where and how large each port label sits in the
 * simplified diagram, whether the route is a detour, whether an end is crowded by neighbouring
 * hosts, and its VLAN list. Most results are computed once and cached in backing fields that hold
 * null or a negative value until filled. SetSrcPortID and SetDstPortID clear the cached host and
 * port so later reads re-resolve them. Detour and crowding results are also written into
 * PairPortDL's caches, with begin and end swapped for crowding, so the paired line reuses them.
 */
using CommonClass;
using NetworkDesignAutomation.Property;
using NetworkDesignAutomation.UI;
using System;
using System.Collections.Generic;
using System.Linq;
using System.Windows.Forms;
using System.Windows;
using System.Xml.Serialization;
using System.Windows.Media;
using System.Drawing;
using System.Drawing.Drawing2D;

namespace NetworkDesignAutomation.DataBase
{
	/// <summary>結線テーブルの基本クラス(ItemsSummarizePortDLの親)</summary>
	public partial class ItemsPortDL : BsItemsLine
	{
		#region 派生クラスでオーバーライドするメソッド

		/// <summary>結線ダイアログ項目のToolTipに使うテキストを取得する</summary>
		/// <returns></returns>
		protected virtual string GetHintText()
		{
			// Each label is padded to 12 with PadRightB before " : " so the values line up in a
			// column; the tooltip has ten entries in this fixed order.
			List<string> list = new List<string>();
			list.Add(Properties.Resources.Label_SrcHost2.PadRightB(12, ' ') + " : " + SrcHostName);
			list.Add(Properties.Resources.Label_SrcFree2.PadRightB(12, ' ') + " : " + SrcFreeName);
			list.Add(Properties.Resources.Label_SrcPort2.PadRightB(12, ' ') + " : " + SrcPortName);
			list.Add(Properties.Resources.Label_DstHost2.PadRightB(12, ' ') + " : " + DstHostName);
			list.Add(Properties.Resources.Label_DstFree2.PadRightB(12, ' ') + " : " + DstFreeName);
			list.Add(Properties.Resources.Label_DstPort2.PadRightB(12, ' ') + " : " + DstPortName);
			// The line type is shown as a single string that CCF.GetLineType builds from both type
			// fields and the speed.
			list.Add(Properties.Resources.Label_LineType.PadRightB(12, ' ') + " : " + CCF.GetLineType(LineType1, LineType2, Speed));
			list.Add(Properties.Resources.Label_PortVlan.PadRightB(12, ' ') + " : " + AVlan);
			list.Add(Properties.Resources.Label_TagVlan.PadRightB(12, ' ') + " : " + TVlan);
			list.Add(Properties.Resources.Label_Channel.PadRightB(12, ' ') + " : " + Channel);

			// CRLF separators put each entry on its own line of the tooltip.
			return string.Join("\r\n", list);
		}

		#endregion


		#region SrcPort/DstPort, SrcHost/DstHost

		/// <summary>SrcPortCSを取得する</summary>
		private void GetSrcPortCSafterImport()
		{
			// SrcHostIDが入ってるかどうか
			if (_SrcHostName.Null() || SrcPortCS != null)
			{
				// Nothing to resolve: either the import left no host name, or the port already
				// resolves, and going on could add a second port with the same name.
				return;
			}

			// SrcHostを特定する
			ItemsHostDL src = MDB.DB.HostDL.FirstOrDefault(c => c.HostName == _SrcHostName);
			// Hosts are matched by exact name and the first match wins; if no host has that name,
			// SrcPortID is left unchanged.
			if (src == null)
			{
				return;
			}

			// SrcPortがあるかチェックする
			ItemsPorts port = src.NotNullPorts.FirstOrDefault(c => c.PortName == _SrcPortName);
			// A port with the imported name already exists on the host, so it is reused instead of
			// creating another.
			if (port != null)
			{
				SrcPortID = port.ID;
				return;
			}

			// SrcPortを生成する
			port = new ItemsPorts() { MyHostID = src.ID, PortName = _SrcPortName };
			// The ID is taken from the new port, then the port is added to the host's Ports list
			// so later lookups by name find it.
			SrcPortID = port.ID;
			src.Ports.Add(port);
		}

		/// <summary>DstPortCSを取得する</summary>
		private void GetDstPortCSafterImport()
		{
			// DstHostIDが入ってるかどうか
			if (_DstHostName.Null() || DstPortCS != null)
			{
				return;
			}

			// DstHostを特定する
			ItemsHostDL dst = MDB.DB.HostDL.FirstOrDefault(c => c.HostName == _DstHostName);
			// Same steps as the source side, driven by the destination name fields.
			if (dst == null)
			{
				return;
			}

			// DstPortがあるかチェックする
			ItemsPorts port = dst.NotNullPorts.FirstOrDefault(c => c.PortName == _DstPortName);
			if (port != null)
			{
				DstPortID = port.ID;
				return;
			}

			// DstPortを生成する
			port = new ItemsPorts() { MyHostID = dst.ID, PortName = _DstPortName };
			DstPortID = port.ID;
			dst.Ports.Add(port);
		}

		/// <summary>SrcHostCSを取得する</summary>
		private ItemsHostDL GetSrcHostCS()
		{
			if (_SrcHostCS == null)
			{
				// The cache is filled only when the port resolves; while SrcPortCS is null the
				// cache stays null and the lookup is repeated on each call.
				_SrcHostCS = SrcPortCS?.MyHost;
			}

			return _SrcHostCS;
		}

		/// <summary>DstHostCSを取得する</summary>
		private ItemsHostDL GetDstHostCS()
		{
			if (_DstHostCS == null)
			{
				_DstHostCS = DstPortCS?.MyHost;
			}

			return _DstHostCS;
		}

		#endregion


		#region (見かけ上の)表示状態

		/// <summary>IsEnabledを取得する</summary>
		private bool GetIsEnabled()
		{
			if (LineState != (int)PropLineState.Using)
			{
				// Disabled unless the line is in the Using state, belongs to the LiID in the
				// current configuration and is not summarized; host visibility is only checked
				// after these pass.
				return false;
			}
			else if (LiID != cfg.data.LiID)
			{
				return false;
			}
			else if (IsSummarized)
			{
				return false;
			}

			if (!SrcHostCS.IsVisible || !DstHostCS.IsVisible)
			{
				return false;
			}

			return true;
		}

		/// <summary>IsSiEnabledを取得する</summary>
		private bool GetIsSiEnabled()
		{
			if (LineState != (int)PropLineState.Using)
			{
				// Same checks as GetIsEnabled but against simplified-diagram visibility, and
				// summarized lines are not excluded here.
				return false;
			}
			else if (LiID != cfg.data.LiID)
			{
				return false;
			}

			if (!SrcHostCS.IsSiVisible || !DstHostCS.IsSiVisible)
			{
				return false;
			}

			return true;
		}

		#endregion


		#region 表示位置(X, Y)

		/// <summary>SrcPortIDを設定するとき、関連する項目をリセットする</summary>
		/// <param name="value"></param>
		private void SetSrcPortID(int value)
		{
			// Clearing the cached host and port before storing the ID makes the next read resolve
			// them from the new port instead of returning the old ones.
			_SrcHostCS = null;
			_SrcPortCS = null;
			_SrcPortID = value;
		}

		/// <summary>DstPortIDを設定するとき、関連する項目をリセットする</summary>
		/// <param name="value"></param>
		private void SetDstPortID(int value)
		{
			_DstHostCS = null;
			_DstPortCS = null;
			_DstPortID = value;
		}

		/// <summary>SrcPortTopを取得する</summary>
		private float GetSrcPortTop()
		{
			if (IsSiBeginCrowded && cfg.data.IsVirtical)
			{
				if (SibY <= SieY)
				{
					// A crowded start in vertical layout moves the label off the start point onto
					// the host's edge: when SibY <= SieY it starts at SiBottom, otherwise it ends
					// at SiTop, so its top is SiTop minus the measured label height.
					return SrcHostCS.SiBottom;
				}
				return SrcHostCS.SiTop - ActualSrcPortHeight;
			}

			if (SibY <= SieY)
			{
				return SibY;
			}
			// The label grows from the start point toward the end: with SibY 100 and SieY 40 and a
			// measured height of 12, the top is 88.
			return SibY - ActualSrcPortHeight;
		}

		/// <summary>SrcPortLeftを取得する</summary>
		private float GetSrcPortLeft()
		{
			if (IsSiBeginCrowded && !cfg.data.IsVirtical)
			{
				if (SibX <= SieX)
				{
					// Horizontal counterpart of GetSrcPortTop, used when the start is crowded and
					// the layout is not vertical; the edges are SiRight and SiLeft.
					return SrcHostCS.SiRight;
				}
				return SrcHostCS.SiLeft - ActualSrcPortWidth;
			}

			if (SibX <= SieX)
			{
				return SibX;
			}
			return SibX - ActualSrcPortWidth;
		}

		/// <summary>DstPortTopを取得する</summary>
		private float GetDstPortTop()
		{
			if (IsSiEndCrowded && cfg.data.IsVirtical)
			{
				if (SieY <= SibY)
				{
					// Mirror of GetSrcPortTop for the destination end; the comparison is reversed
					// (SieY <= SibY) so the label extends toward the start point.
					return DstHostCS.SiBottom;
				}
				return DstHostCS.SiTop - ActualDstPortHeight;
			}

			if (SieY <= SibY)
			{
				return SieY;
			}
			return SieY - ActualDstPortHeight;
		}

		/// <summary>DstPortLeftを取得する</summary>
		private float GetDstPortLeft()
		{
			if (IsSiEndCrowded && !cfg.data.IsVirtical)
			{
				if (SieX <= SibX)
				{
					// Mirror of GetSrcPortLeft for the destination end, using IsSiEndCrowded and
					// the reversed X comparison.
					return DstHostCS.SiRight;
				}
				return DstHostCS.SiLeft - ActualDstPortWidth;
			}

			if (SieX <= SibX)
			{
				return SieX;
			}
			return SieX - ActualDstPortWidth;
		}

		#endregion


		#region 表示サイズ(幅、高さ)

		/// <summary>ポートの幅を計算して返す</summary>
		private float GetPortWidth(int type)
		{
			// 型が無い
			if (type != (int)PropEndType.SrcPort && type != (int)PropEndType.DstPort)
			{
				// Only the source and destination end types are accepted; any other type throws
				// before the cache is touched.
				throw new ArgumentException();
			}

			// 未計算なら
			if (_SrcPortWidth < 0 || _DstPortWidth < 0)
			{
				// X軸が異なっていれば
				if ((int)Math.Abs(SibX - SieX) != 0)
				{
					// 出発点の幅を計算する(到着点は後でペアになるものを取得する)
					_SrcPortWidth = (int)Math.Abs(SibX - SieX) * 3 / 7;
					// Both widths are filled together the first time either is negative. When the
					// X distance truncates to at least 1, each gets 3/7 of it in integer
					// arithmetic: a distance of 75 gives 225 / 7 = 32.
					_DstPortWidth = (int)Math.Abs(SibX - SieX) * 3 / 7;
				}

				// X軸が同じで、Y軸が異なっていれば
				else if (SibY > SieY)
				{
					// 出発点の幅を計算する
					_SrcPortWidth = SrcHostCS.SiWidth / (SrcHostCS.SiTopCnt + 1);
					// Start and end share a column, so each host's width is divided among the
					// labels on the facing side; with SibY > SieY the source uses its top count
					// and the destination its under count, e.g. SiWidth 120 and SiTopCnt 2 give
					// 40. The +1 means a count of 0 gives the full width.
					_DstPortWidth = DstHostCS.SiWidth / (DstHostCS.SiUnderCnt + 1);
				}
				else
				{
					// 出発点の幅を計算する
					_SrcPortWidth = SrcHostCS.SiWidth / (SrcHostCS.SiUnderCnt + 1);
					// Otherwise the sides swap: the source divides by its under count and the
					// destination by its top count.
					_DstPortWidth = DstHostCS.SiWidth / (DstHostCS.SiTopCnt + 1);
				}
			}

			// 返せ
			if (type == (int)PropEndType.SrcPort)
			{
				// Both ends share one cache, so the second call for the other end returns its
				// stored value without recomputing.
				return _SrcPortWidth;
			}
			return _DstPortWidth;
		}

		/// <summary>ポートの高さを計算して返す</summary>
		private float GetPortHeight(int type)
		{
			// 型が無い
			if (type != (int)PropEndType.SrcPort && type != (int)PropEndType.DstPort)
			{
				// Only the source and destination end types are accepted.
				throw new ArgumentException();
			}

			// 未計算なら
			if (_SrcPortHeight < 0 || _DstPortHeight < 0)
			{
				// 迂回経路を通る場合には、専用の高さを固定で返せ
				if (IsSiDetour)
				{
					// A detour in the simplified diagram gives both ends the fixed DetourSiH
					// height, whatever the distance.
					_SrcPortHeight = DetourSiH;
					_DstPortHeight = DetourSiH;
				}

				// Y軸が異なっていれば
				else if ((int)Math.Abs(SibY - SieY) != 0)
				{
					// 出発点の高さを計算する(到着点は後でペアになるものを取得する)
					_SrcPortHeight = (int)Math.Abs(SibY - SieY) / 3;
					// When the Y distance truncates to at least 1, each end gets a third of it by
					// integer division: a distance of 100 gives 33.
					_DstPortHeight = (int)Math.Abs(SibY - SieY) / 3;
				}

				// Y軸が同じで、X軸のみが異なっていれば
				else if (SibX > SieX)
				{
					// 出発点の高さを計算する
					_SrcPortHeight = SrcHostCS.SiHeight / (SrcHostCS.SiLeftCnt + 1);
					// Start and end share a row, so the host height is divided among the labels on
					// the facing side; with SibX > SieX the source uses its left count and the
					// destination its right count, and the sides swap otherwise.
					_DstPortHeight = DstHostCS.SiHeight / (DstHostCS.SiRightCnt + 1);
				}
				else
				{
					// 出発点の高さを計算する
					_SrcPortHeight = SrcHostCS.SiHeight / (SrcHostCS.SiRightCnt + 1);
					_DstPortHeight = DstHostCS.SiHeight / (DstHostCS.SiLeftCnt + 1);
				}
			}

			// 返せ
			if (type == (int)PropEndType.SrcPort)
			{
				return _SrcPortHeight;
			}
			return _DstPortHeight;
		}

		/// <summary>ポート文字列の実サイズを計測して返す</summary>
		private float GetActualSrcPortSize(int type)
		{
			// 未計算なら
			if (_ActualSrcPortWidth < 0 || _ActualSrcPortHeight < 0)
			{
				// メジャリング用画像を作る
				using (Bitmap image = new Bitmap((int)SrcPortWidth, (int)SrcPortHeight))
				using (System.Drawing.Graphics gm = System.Drawing.Graphics.FromImage(image))
				using (System.Drawing.Font f = new System.Drawing.Font("メイリオ", SrcPortFontSize))
				{
					// The label text is measured in Meiryo at the computed font size on a
					// temporary bitmap sized to the label box; SrcPortWidth and SrcPortHeight must
					// truncate to at least 1, because Bitmap rejects a zero size.
					var size = gm.MeasureString(SrcPortName, f);
					_ActualSrcPortHeight = size.Height;
					_ActualSrcPortWidth = size.Width;
				}
			}

			// 返せ
			if (type == (int)PropEndType.SrcPort)
			{
				// Both measured sizes are cached together. PropEndType.SrcPort selects the width
				// and any other value selects the height; unlike GetPortWidth, the type is not
				// validated.
				return _ActualSrcPortWidth;
			}
			return _ActualSrcPortHeight;
		}

		/// <summary>ポート文字列の実サイズを計測して返す</summary>
		private float GetActualDstPortSize(int type)
		{
			// 未計算なら
			if (_ActualDstPortWidth < 0 || _ActualDstPortHeight < 0)
			{
				// メジャリング用画像を作る
				using (Bitmap image = new Bitmap((int)DstPortWidth, (int)DstPortHeight))
				using (System.Drawing.Graphics gm = System.Drawing.Graphics.FromImage(image))
				using (System.Drawing.Font f = new System.Drawing.Font("メイリオ", DstPortFontSize))
				{
					// Same measurement for the destination label, using its own box, font size and
					// name.
					var size = gm.MeasureString(DstPortName, f);
					_ActualDstPortHeight = size.Height;
					_ActualDstPortWidth = size.Width;
				}
			}

			// 返せ
			if (type == (int)PropEndType.SrcPort)
			{
				// As in the source version, PropEndType.SrcPort selects the width and any other
				// value the height.
				return _ActualDstPortWidth;
			}
			return _ActualDstPortHeight;
		}

		/// <summary>Sourceポートの文字のフォントサイズを取得する</summary>
		protected float GetSrcPortFontSize()
		{
			if (_SrcPortFontSize == -1)
			{
				// -1 marks the size as not computed; it is fitted once to the label name and its
				// box truncated to whole pixels, then reused.
				_SrcPortFontSize = COM.CalcFontSize(SrcPortName, new System.Drawing.Size((int)SrcPortWidth, (int)SrcPortHeight), 6);
			}

			return _SrcPortFontSize;
		}

		/// <summary>Distinationポートの文字のフォントサイズを取得する</summary>
		protected float GetDstPortFontSize()
		{
			if (_DstPortFontSize == -1)
			{
				// Destination counterpart of GetSrcPortFontSize, with the same -1 sentinel.
				_DstPortFontSize = COM.CalcFontSize(DstPortName, new System.Drawing.Size((int)DstPortWidth, (int)DstPortHeight), 6);
			}

			return _DstPortFontSize;
		}

		#endregion


		#region 機械・遊休名

		/// <summary>機械名・遊休名の共用の変数に値を入れる</summary>
		private void SetSrcHostName(string value)
		{
			if (SrcHostCS == null)
			{
				// Before the host resolves, the name is kept on the line, which is where
				// GetSrcPortCSafterImport looks for it.
				_SrcHostName = value;
			}
			else
			{
				// Once the host resolves, the name is written onto the host object itself rather
				// than onto this line.
				SrcHostCS.HostName = value;
			}
		}

		/// <summary>機械名・遊休名の共用の変数に値を入れる</summary>
		private void SetDstHostName(string value)
		{
			if (DstHostCS == null)
			{
				_DstHostName = value;
			}
			else
			{
				DstHostCS.HostName = value;
			}
		}

		/// <summary>遊休名の変数に値を入れる(SetHost?Nameから呼ばれるのはここだけ)</summary>
		private void SetSrcFreeName(string value)
		{
			// With no resolved host there is nowhere to store the value, so it is dropped.
			if (SrcHostCS != null)
			{
				SrcHostCS.FreeName = value;
			}
		}

		/// <summary>遊休名の変数に値を入れる</summary>
		private void SetDstFreeName(string value)
		{
			// Destination counterpart of SetSrcFreeName; the value is likewise dropped while no
			// host resolves.
			if (DstHostCS != null)
			{
				DstHostCS.FreeName = value;
			}
		}

		#endregion


		#region 経路

		/// <summary>迂回経路になっているかどうかを取得する</summary>
		private bool GetIsDetour()
		{
			// 機械CSが取得できない場合はfalse
			if (SrcHostCS == null || DstHostCS == null)
			{
				// Returned without caching, so the check runs again once both hosts resolve.
				return false;
			}

			// 初回だけ値を設定して、次回はキャッシュを返す
			if (_IsDetour.HasValue == false)
			{
				// 機械が見えないか、イージーモードの場合はfalse
				if (cfg.data.IsEasyMode || !SrcHostCS.IsVisible || !DstHostCS.IsVisible)
				{
					// Easy mode or a hidden host never counts as a detour.
					_IsDetour = false;
				}

				// 垂直表示または水平表示
				else if (cfg.data.IsVirtical)
				{
					// 水平軸が同じでないならfalse
					if (SrcHostCS.Y != DstHostCS.Y)
					{
						_IsDetour = false;
					}

					// 水平軸が同じなら
					else
					{
						//  間に機械が1つでも有ればtrue
						float minX = Math.Min(SrcHostCS.X, DstHostCS.X);
						float maxX = Math.Max(SrcHostCS.X, DstHostCS.X);
						// In vertical layout, hosts in the same row form a detour when a visible
						// host lies strictly between them: with hosts at X 1 and 4 in row 2, a
						// visible host at X 2.5 in row 2 makes this true. Coordinates are compared
						// for exact equality.
						if (MDB.DB.HostDL.Any(c => c.IsVisible && c.Y == SrcHostCS.Y && minX < c.X && c.X < maxX))
						{
							_IsDetour = true;
						}
						// 無ければfalse
						else
						{
							_IsDetour = false;
						}
					}
				}
				else
				{
					// 垂直軸が同じでないならfalse
					if (SrcHostCS.X != DstHostCS.X)
					{
						_IsDetour = false;
					}

					// 垂直軸が同じなら
					else
					{
						//  間に機械が1つでも有ればtrue
						float minY = Math.Min(SrcHostCS.Y, DstHostCS.Y);
						float maxY = Math.Max(SrcHostCS.Y, DstHostCS.Y);
						// Horizontal layout applies the same test to hosts in the same column,
						// with a visible host strictly between them in Y.
						if (MDB.DB.HostDL.Any(c => c.IsVisible && c.X == SrcHostCS.X && minY < c.Y && c.Y < maxY))
						{
							_IsDetour = true;
						}
						// 無ければfalse
						else
						{
							_IsDetour = false;
						}
					}
				}

				// アナザーを調査して保守する
				if (PairPortDL != null)
				{
					// The result is copied into the paired line's cache so it does not repeat the
					// scan; neither cache is cleared here.
					PairPortDL._IsDetour = _IsDetour;
				}
			}

			// 返せ
			return _IsDetour == true;
		}

		/// <summary>簡略化図面化での迂回経路になっているかどうか取得する</summary>
		private bool GetIsSiDetour()
		{
			// 初回だけ値を設定して、次回はキャッシュを返す
			if (_IsSiDetour.HasValue == false)
			{
				// いずれかの機械が簡略化図面中に表示されていなければfalse
				if (!SrcHostCS.IsSiVisible || !DstHostCS.IsSiVisible)
				{
					// Simplified-diagram version of GetIsDetour using the Si coordinates and
					// visibility; unlike GetIsDetour, it has no null-host early return and no
					// easy-mode check.
					_IsSiDetour = false;
				}

				// 垂直表示または水平表示
				else if (cfg.data.IsVirtical)
				{
					// 水平軸が同じでないならfalse
					if (SrcHostCS.SiY != DstHostCS.SiY)
					{
						_IsSiDetour = false;
					}

					// 水平軸が同じなら
					else
					{
						// 間に機械が1つでも有ればtrue
						float minX = Math.Min(SrcHostCS.SiX, DstHostCS.SiX);
						float maxX = Math.Max(SrcHostCS.SiX, DstHostCS.SiX);
						// Visible hosts in the same simplified row with a host strictly between
						// them in SiX make a detour.
						if (MDB.DB.HostDL.Any(c => c.IsSiVisible && c.SiY == SrcHostCS.SiY && minX < c.SiX && c.SiX < maxX))
						{
							_IsSiDetour = true;
						}
						// 無ければfalse
						else
						{
							_IsSiDetour = false;
						}
					}
				}
				else
				{
					// 垂直軸が同じでないならfalse
					if (SrcHostCS.SiX != DstHostCS.SiX)
					{
						_IsSiDetour = false;
					}

					// 垂直軸が同じなら
					else
					{
						// 間に機械が1つでも有ればtrue
						float minY = Math.Min(SrcHostCS.SiY, DstHostCS.SiY);
						float maxY = Math.Max(SrcHostCS.SiY, DstHostCS.SiY);
						if (MDB.DB.HostDL.Any(c => c.IsSiVisible && c.SiX == SrcHostCS.SiX && minY < c.SiY && c.SiY < maxY))
						{
							_IsSiDetour = true;
						}
						// 無ければfalse
						else
						{
							_IsSiDetour = false;
						}
					}
				}

				// アナザーを調査して保守する
				if (PairPortDL != null)
				{
					// The result is shared with the paired line, as in GetIsDetour.
					PairPortDL._IsSiDetour = _IsSiDetour;
				}
			}

			// 返せ
			return _IsSiDetour == true;
		}

		#endregion


		#region Vlan

		/// <summary>Vlan一覧を取得する</summary>
		private List<string> GetVlans()
		{
			// 結果用
			List<int> list = new List<int>();

			// ポートVlan
			if (_AVlan > 0)
			{
				// The port VLAN is added first and only when positive, then the tag VLANs;
				// Distinct keeps first occurrences in order, so _AVlan 10 with TVlans [10, 20]
				// gives "10", "20".
				list.Add(_AVlan);
			}

			// Tagvlan
			list.AddRange(TVlans);

			// 切れ
			return list.Distinct().Select(c => c.ToString()).ToList();
		}

		/// <summary>FADの時の赤Vlan状態かどうか</summary>
		private bool GetIsDefaultVlan()
		{
			// A port VLAN that AVlan.NotNull() accepts and that is not "1" rules out the default
			// state.
			if (AVlan.NotNull() && AVlan != "1")
			{
				return false;
			}
			// Any tag VLANs accepted by TVlans.NotNull() also rule it out.
			if (TVlans.NotNull())
			{
				return false;
			}

			// Reached only when the port VLAN is unset or "1" and no tag VLANs are set.
			return true;
		}

		#endregion


		#region 突き出し状態

		/// <summary>出発点が挟まれた状態かどうか</summary>
		private bool GetIsBeginCrowded()
		{
			// 初回だけ値を設定して、次回はキャッシュを返す
			if (_IsBeginCrowded.HasValue == false)
			{
				// イージーモードならfalse
				if (cfg.data.IsEasyMode)
				{
					// Easy mode sets only the begin flag; the end flag stays uncomputed until
					// GetIsEndCrowded runs.
					_IsBeginCrowded = false;
				}

				// ノーマルモードなら
				else
				{
					// Normal mode sets both flags in one pass, so the later end query finds its
					// cache already filled.
					GetCommonCrowded();
				}

				// Anotherポートがあれば、A->Z, Z->Aで逆にする
				if (PairPortDL != null)
				{
					// The paired line runs the opposite way, so its begin takes this line's end
					// flag and its end takes this begin flag; an end flag still null is copied as
					// null.
					PairPortDL._IsBeginCrowded = _IsEndCrowded;
					PairPortDL._IsEndCrowded = _IsBeginCrowded;
				}
			}

			// 返せ
			return _IsBeginCrowded == true;
		}

		/// <summary>到着点が挟まれた状態かどうか</summary>
		private bool GetIsEndCrowded()
		{
			// 初回だけ値を設定して、次回はキャッシュを返す
			if (_IsEndCrowded.HasValue == false)
			{
				// イージーモードならfalse
				if (cfg.data.IsEasyMode)
				{
					// Easy-mode counterpart for the end flag; the begin flag is not touched here.
					_IsEndCrowded = false;
				}

				// ノーマルモードなら
				else
				{
					GetCommonCrowded();
				}

				// Anotherポートがあれば、A->Z, Z->Aで逆にする
				if (PairPortDL != null)
				{
					// Same swapped copy as in GetIsBeginCrowded.
					PairPortDL._IsBeginCrowded = _IsEndCrowded;
					PairPortDL._IsEndCrowded = _IsBeginCrowded;
				}
			}

			// 返せ
			return _IsEndCrowded == true;
		}

		/// <summary>出発点と到着点が挟まれた状態かどうかを取得する</summary>
		private void GetCommonCrowded()
		{
			// 迂回状態なら、双方ともに影響無し
			if (IsDetour)
			{
				// A detour route is never crowded at either end.
				_IsEndCrowded = false;
				_IsBeginCrowded = false;
			}

			// 垂直表示
			else if (cfg.data.IsVirtical)
			{
				// 上下の間隔が1以下なら、双方ともに影響無し
				if (Math.Abs(SrcHostCS.Y - DstHostCS.Y) <= 1)
				{
					// Hosts in adjacent or equal rows leave no room for a neighbour to crowd
					// either end.
					_IsBeginCrowded = false;
					_IsEndCrowded = false;
				}

				// 下から出発する必要がある場合
				else if (BeginPosition == 0)
				{
					// 残っている枠数を下から数えて、枠数が一致すれば
					if (SrcHostCS.TopCnt >= DstHostCS.UnderCnt)
					{
						// 出発-下に忌避ポートがあるかどうかで真偽値を決定する
						_IsBeginCrowded = MDB.DB.HostDL.Any(c => c.IsVisible && !Connected(c, SrcHostCS, false) && c.Y == SrcHostCS.Y - 1 && (c.X == SrcHostCS.X - 0.5f || c.X == SrcHostCS.X + 0.5f));


						// An end is crowded when a visible host not connected to its host sits one
						// row away, half a column to either side: a source at (3, 5) with an
						// unconnected host at (2.5, 4) is crowded. The side with the larger or
						// equal remaining count is tested first, and a crowded result forces the
						// other side to false.
						if (_IsBeginCrowded == true)
						{
							// 残り枠数が同じという部分で、かつ出発が挟まれているなら、到着点が挟まれていることはありえない
							_IsEndCrowded = false;
						}
						else
						{
							// 到着も上だった場合に邪魔することはできないので、出発を下にした際にのみ確認する
							_IsEndCrowded = MDB.DB.HostDL.Any(c => c.IsVisible && !Connected(c, DstHostCS, false) && c.Y == DstHostCS.Y + 1 && (c.X == DstHostCS.X - 0.5f || c.X == DstHostCS.X + 0.5f));
						}
					}

					// 到着点の方が残り枠数が多い時
					else
					{
						// 邪魔のしようが無く、間違った真偽値になるので、到着側を先に決める
						_IsEndCrowded = MDB.DB.HostDL.Any(c => c.IsVisible && !Connected(c, DstHostCS, false) && c.Y == DstHostCS.Y + 1 && (c.X == DstHostCS.X - 0.5f || c.X == DstHostCS.X + 0.5f));


						// 到着が挟まれた状態なら、出発は挟まれることはありえない
						if (_IsEndCrowded == true)
						{
							// Here the destination had more remaining slots, so it was tested
							// first; a crowded destination forces the start to false.
							_IsBeginCrowded = false;
						}
						else
						{
							// 出発-下に忌避ポートがあるかどうかで真偽値を決定する
							_IsBeginCrowded = MDB.DB.HostDL.Any(c => c.IsVisible && !Connected(c, SrcHostCS, false) && c.Y == SrcHostCS.Y - 1 && (c.X == SrcHostCS.X - 0.5f || c.X == SrcHostCS.X + 0.5f));
						}
					}
				}

				// 上から出発する必要がある場合
				else if (BeginPosition == 1)
				{
					// 残っている枠数を下から数えて、枠数が一致すれば
					if (SrcHostCS.UnderCnt >= DstHostCS.TopCnt)
					{
						// 出発-上に忌避ポートがあるかどうかで真偽値を決定する
						_IsBeginCrowded = MDB.DB.HostDL.Any(c => c.IsVisible && !Connected(c, SrcHostCS, false) && c.Y == SrcHostCS.Y + 1 && (c.X == SrcHostCS.X - 0.5f || c.X == SrcHostCS.X + 0.5f));


						// 出発が挟まれた状態なら、到着は挟まれることはありえない
						if (_IsBeginCrowded == true)
						{
							// BeginPosition 1 repeats the test with the rows reversed: the source
							// checks Y + 1 and the destination Y - 1, and the first end found
							// crowded forces the other to false.
							_IsEndCrowded = false;
						}
						else
						{
							// 到着も下だった場合に邪魔することはできないので、出発を上にした際にのみ確認する
							_IsEndCrowded = MDB.DB.HostDL.Any(c => c.IsVisible && !Connected(c, DstHostCS, false) && c.Y == DstHostCS.Y - 1 && (c.X == DstHostCS.X - 0.5f || c.X == DstHostCS.X + 0.5f));
						}
					}
					// 到着点の方が残り枠数が多い時
					else
					{
						// 邪魔のしようが無く、間違った真偽値になるので、到着側を先に決める
						_IsEndCrowded = MDB.DB.HostDL.Any(c => c.IsVisible && !Connected(c, DstHostCS, false) && c.Y == DstHostCS.Y - 1 && (c.X == DstHostCS.X - 0.5f || c.X == DstHostCS.X + 0.5f));


						// 到着が挟まれた状態なら、出発は挟まれることはありえない
						if (_IsEndCrowded == true)
						{
							_IsBeginCrowded = false;
						}
						else
						{
							// 出発-上に忌避ポートがあるかどうかで真偽値を決定する
							_IsBeginCrowded = MDB.DB.HostDL.Any(c => c.IsVisible && !Connected(c, SrcHostCS, false) && c.Y == SrcHostCS.Y + 1 && (c.X == SrcHostCS.X - 0.5f || c.X == SrcHostCS.X + 0.5f));
						}
					}
				}

				// 妥当な出発位置が決まっていない場合
				else
				{
					// Vertical layout only handles BeginPosition 0 and 1; any other value marks
					// both ends uncrowded.
					_IsEndCrowded = false;
					_IsBeginCrowded = false;
				}
			}

			// 水平表示
			else
			{
				// 左右の間隔が1以下なら、双方ともに影響無し
				if (Math.Abs(SrcHostCS.X - DstHostCS.X) <= 1)
				{
					// Horizontal layout applies the same rules with rows and columns swapped:
					// hosts one column apart or less are never crowded.
					_IsBeginCrowded = false;
					_IsEndCrowded = false;
				}

				// 左から出発する必要がある場合
				else if (BeginPosition == 2)
				{
					// 残っている枠数を下から数えて、枠数が一致すれば
					if (SrcHostCS.LeftCnt >= DstHostCS.RightCnt)
					{
						// 出発-左に忌避ポートがあるかどうかで真偽値を決定する
						_IsBeginCrowded = MDB.DB.HostDL.Any(c => c.IsVisible && !Connected(c, SrcHostCS, false) && c.X == SrcHostCS.X - 1 && (c.Y == SrcHostCS.Y - 0.5f || c.Y == SrcHostCS.Y + 0.5f));
						// BeginPosition 2 compares the source's LeftCnt with the destination's
						// RightCnt; the neighbour must be one column away and half a row above or
						// below.
						if (_IsBeginCrowded == true)
						{
							// 残り枠数が同じという部分で、かつ出発が挟まれているなら、到着点が挟まれていることはありえない
							_IsEndCrowded = false;
						}
						else
						{
							// 到着も左だった場合に邪魔することはできないので、出発を左にした際にのみ確認する
							_IsEndCrowded = MDB.DB.HostDL.Any(c => c.IsVisible && !Connected(c, DstHostCS, false) && c.X == DstHostCS.X + 1 && (c.Y == DstHostCS.Y - 0.5f || c.Y == DstHostCS.Y + 0.5f));
						}
					}

					// 到着点の方が残り枠数が多い時
					else
					{
						// 邪魔のしようが無く、間違った真偽値になるので、到着側を先に決める
						_IsEndCrowded = MDB.DB.HostDL.Any(c => c.IsVisible && !Connected(c, DstHostCS, false) && c.X == DstHostCS.X + 1 && (c.Y == DstHostCS.Y - 0.5f || c.Y == DstHostCS.Y + 0.5f));


						// 到着が挟まれた状態なら、出発は挟まれることはありえない
						if (_IsEndCrowded == true)
						{
							_IsBeginCrowded = false;
						}
						else
						{
							// 出発-左に忌避ポートがあるかどうかで真偽値を決定する
							_IsBeginCrowded = MDB.DB.HostDL.Any(c => c.IsVisible && !Connected(c, SrcHostCS, false) && c.X == SrcHostCS.X - 1 && (c.Y == SrcHostCS.Y - 0.5f || c.Y == SrcHostCS.Y + 0.5f));
						}
					}
				}

				// 右から出発する必要がある場合
				else if (BeginPosition == 3)
				{
					// 残っている枠数を下から数えて、枠数が一致すれば
					if (SrcHostCS.RightCnt >= DstHostCS.LeftCnt)
					{
						// 出発-右に忌避ポートがあるかどうかで真偽値を決定する
						_IsBeginCrowded = MDB.DB.HostDL.Any(c => c.IsVisible && !Connected(c, SrcHostCS, false) && c.X == SrcHostCS.X + 1 && (c.Y == SrcHostCS.Y - 0.5f || c.Y == SrcHostCS.Y + 0.5f));


						// 出発が挟まれた状態なら、到着は挟まれることはありえない
						if (_IsBeginCrowded == true)
						{
							// BeginPosition 3 is the mirror of 2, with the source checking X + 1
							// and the destination X - 1.
							_IsEndCrowded = false;
						}
						else
						{
							// 到着も右だった場合に邪魔することはできないので、出発を右にした際にのみ確認する
							_IsEndCrowded = MDB.DB.HostDL.Any(c => c.IsVisible && !Connected(c, DstHostCS, false) && c.X == DstHostCS.X - 1 && (c.Y == DstHostCS.Y - 0.5f || c.Y == DstHostCS.Y + 0.5f));
						}
					}
					// 到着点の方が残り枠数が多い時
					else
					{
						// 邪魔のしようが無く、間違った真偽値になるので、到着側を先に決める
						_IsEndCrowded = MDB.DB.HostDL.Any(c => c.IsVisible && !Connected(c, DstHostCS, false) && c.X == DstHostCS.X - 1 && (c.Y == DstHostCS.Y - 0.5f || c.Y == DstHostCS.Y + 0.5f));


						// 到着が挟まれた状態なら、出発は挟まれることはありえない
						if (_IsEndCrowded == true)
						{
							_IsBeginCrowded = false;
						}
						else
						{
							// 出発-右に忌避ポートがあるかどうかで真偽値を決定する
							_IsBeginCrowded = MDB.DB.HostDL.Any(c => c.IsVisible && !Connected(c, SrcHostCS, false) && c.X == SrcHostCS.X + 1 && (c.Y == SrcHostCS.Y - 0.5f || c.Y == SrcHostCS.Y + 0.5f));
						}
					}
				}

				// 妥当な出発位置が決まっていない場合
				else
				{
					// Horizontal layout only handles BeginPosition 2 and 3; any other value marks
					// both ends uncrowded.
					_IsBeginCrowded = false;
					_IsEndCrowded = false;
				}
			}
		}

		#endregion
	}
}
