/*
 * Computes the handle squares and cursors shown around the selected dashboard control, and applies
 * drags from those handles to it. GetRect places 6-by-6 squares on points of
 * Global.controlRectangle, CreateListPosSizableRect fills Global.listPosSizableRect with the
 * handles the first selected control allows, and GetCursor picks the matching resize cursor. The
 * edge methods take the cursor point plus the caller's size and position values by reference,
 * update them, and write the result to a TransparentHost's HostLocation and HostSize or to the
 * control's Location and Size. The drag methods act on Global.SelectedControls[0], snap to
 * multiples of Global.RasterPixel when Global.RasterActive is set, and carry state between calls
 * in the static _old fields.
 */
using System;
using System.Drawing;
using System.Windows.Forms;
using WinDashboard.Dashboard.Enums;
using WinDashboard.HelperControls;
using WinDashboard.HelperControls.Enums;
using WinDashboard.UserControls;
using static System.Net.Mime.MediaTypeNames;
using Cursor = System.Windows.Forms.Cursor;
using ParameterTextBox = WinDashboard.UserControls.ParameterTextBox;
using Label = WinDashboard.UserControls.Label;
using FlowLayoutPanel = WinDashboard.UserControls.FlowLayoutPanel;


namespace WinDashboard.Dashboard
{
	internal class ResizeRectangle
	{
		/// <summary>
		/// Left edge recorded at the end of each raster-mode MoveLeft call; a cursor more than 3
		/// pixels left of it counts as a leftward drag on the next call.
		/// </summary>
		internal static int _oldX;
		/// <summary>
		/// Top edge recorded by raster-mode MoveTop, used the same way as _oldX for upward drags.
		/// </summary>
		internal static int _oldY;
		/// <summary>
		/// Read by MoveBottom and MoveRight: its Y or X plus the control's current height or width
		/// tells whether the cursor is inside or past the far edge.
		/// </summary>
		internal static Point _oldLocation;
		/// <summary>
		/// Compared with each new cursor point so that an unchanged position skips repositioning.
		/// </summary>
		internal static Point _oldCursorPoint;
		internal static Size _oldSize;
		/// <summary>
		/// Returns a 6-by-6 square centred on (x, y); for (100, 40) it spans X 97 to 103 and Y 37
		/// to 43.
		/// </summary>
		private static System.Drawing.Rectangle CreateRectSizableNode(int x, int y)
		{
			return new System.Drawing.Rectangle(x - 3, y - 3, 6, 6);
		}

		/// <summary>
		/// Middle handles use integer division, so a rectangle at Y 10 with height 51 puts
		/// LeftMiddle at Y 35. The Move handle sits 15 right of and 5 above the top-left corner,
		/// and an unknown value gives an empty rectangle.
		/// </summary>
		internal static System.Drawing.Rectangle GetRect(PosSizableRect p)
		{
			switch (p)
			{
				case PosSizableRect.LeftUp:
					return CreateRectSizableNode(Global.controlRectangle.X, Global.controlRectangle.Y);
				case PosSizableRect.LeftMiddle:
					return CreateRectSizableNode(Global.controlRectangle.X, Global.controlRectangle.Y + (Global.controlRectangle.Height / 2));
				case PosSizableRect.LeftBottom:
					return CreateRectSizableNode(Global.controlRectangle.X, Global.controlRectangle.Y + Global.controlRectangle.Height);
				case PosSizableRect.BottomMiddle:
					return CreateRectSizableNode(Global.controlRectangle.X + (Global.controlRectangle.Width / 2), Global.controlRectangle.Y + Global.controlRectangle.Height);
				case PosSizableRect.RightUp:
					return CreateRectSizableNode(Global.controlRectangle.X + Global.controlRectangle.Width, Global.controlRectangle.Y);
				case PosSizableRect.RightBottom:
					return CreateRectSizableNode(Global.controlRectangle.X + Global.controlRectangle.Width, Global.controlRectangle.Y + Global.controlRectangle.Height);
				case PosSizableRect.RightMiddle:
					return CreateRectSizableNode(Global.controlRectangle.X + Global.controlRectangle.Width, Global.controlRectangle.Y + (Global.controlRectangle.Height / 2));
				case PosSizableRect.UpMiddle:
					return CreateRectSizableNode(Global.controlRectangle.X + (Global.controlRectangle.Width / 2), Global.controlRectangle.Y);
				case PosSizableRect.Move:
					return CreateRectSizableNode(Global.controlRectangle.X + 15, Global.controlRectangle.Y - 5);
				default:
					return new System.Drawing.Rectangle();
			}
		}

		/// <summary>
		/// Returns where a marker bar sized by GetSize is placed relative to the first selected
		/// control's location: LeftUp is 5 left and 5 up, RightUp moves right by the control width
		/// plus 3, and RightBottom moves down by its height plus 3. Any other value gives (0, 0).
		/// </summary>
		internal static Point GetLocation(PosPoint pp, Point location)
		{
			switch (pp)
			{
				case PosPoint.LeftUp:
					return new Point(location.X - 5, location.Y - 5);
				case PosPoint.RightUp:
					return new Point(location.X + Global.SelectedControls[0].Width + 3, location.Y - 5);
				case PosPoint.LeftBottom:
					return new Point(location.X - 5, location.Y - 5);
				case PosPoint.RightBottom:
					return new Point(location.X - 5, location.Y + Global.SelectedControls[0].Height + 3);
			}

			return new Point();
		}

		/// <summary>
		/// Horizontal bars are the control width plus 10 by 2 pixels, and vertical ones are 2 by
		/// the height plus 10, so a 100x40 control gets 110x2 or 2x50. An unknown value gives an
		/// empty size.
		/// </summary>
		internal static Size GetSize(PosPoint pp)
		{
			switch (pp)
			{
				case PosPoint.LeftUp:
					return new Size(Global.SelectedControls[0].Width + 10, 2);
				case PosPoint.RightUp:
					return new Size(2, Global.SelectedControls[0].Height + 10);
				case PosPoint.LeftBottom:
					return new Size(2, Global.SelectedControls[0].Height + 10);
				case PosPoint.RightBottom:
					return new Size(Global.SelectedControls[0].Width + 10, 2);
			}

			return new Size();
		}

		/// <summary>
		/// Each handle gets the system cursor whose arrows match its drag direction; Move shows a
		/// hand, and anything else the default cursor.
		/// </summary>
		internal static Cursor GetCursor(PosSizableRect p)
		{
			switch (p)
			{
				case PosSizableRect.LeftUp:
					return Cursors.SizeNWSE;
				case PosSizableRect.LeftMiddle:
					return Cursors.SizeWE;
				case PosSizableRect.LeftBottom:
					return Cursors.SizeNESW;
				case PosSizableRect.BottomMiddle:
					return Cursors.SizeNS;
				case PosSizableRect.RightUp:
					return Cursors.SizeNESW;
				case PosSizableRect.RightBottom:
					return Cursors.SizeNWSE;
				case PosSizableRect.RightMiddle:
					return Cursors.SizeWE;
				case PosSizableRect.UpMiddle:
					return Cursors.SizeNS;
				case PosSizableRect.Move:
					return Cursors.Hand;
			}

			return Cursors.Default;
		}

		/// <summary>
		/// Appends the handles valid for the first selected control. The listed container, text
		/// box, numeric edit and combobox types and horizontal lines get only the left and right
		/// middle handles, vertical lines the top and bottom middle, other lines two diagonal
		/// corners, and bulb, on/off and checkbox controls none. It only appends, so calling it
		/// again without clearing the list duplicates entries.
		/// </summary>
		internal static void CreateListPosSizableRect()
		{
			// Any special case clears this, so the full set is added only for ordinary controls.
			bool posVisible = true;

			if (Global.SelectedControls[0].GetType() == typeof(UserControls.LNLcontainer) || Global.SelectedControls[0].GetType() == typeof(UserControls.LTLcontainer) || Global.SelectedControls[0].GetType() == typeof(ParameterTextBox) || Global.SelectedControls[0].GetType() == typeof(NumericEdit) || Global.SelectedControls[0].GetType() == typeof(UserControls.Combobox) || (Global.SelectedControls[0].GetType() == typeof(UserControls.Line) && ((UserControls.Line)Global.SelectedControls[0]).LineType == LineTypes.Horiz))
			{
				posVisible = false;
				Global.listPosSizableRect.Add(PosSizableRect.LeftMiddle);
				Global.listPosSizableRect.Add(PosSizableRect.RightMiddle);
			}
			if (Global.SelectedControls[0].GetType() == typeof(UserControls.BulbImage) || Global.SelectedControls[0].GetType() == typeof(UserControls.OnOff) || Global.SelectedControls[0].GetType() == typeof(C1.Win.C1Input.C1CheckBox))
			{
				posVisible = false;
			}
			if (Global.SelectedControls[0].GetType() == typeof(UserControls.Line) && ((UserControls.Line)Global.SelectedControls[0]).LineType == LineTypes.Vert)
			{
				posVisible = false;
				Global.listPosSizableRect.Add(PosSizableRect.BottomMiddle);
				Global.listPosSizableRect.Add(PosSizableRect.UpMiddle);
			}
			if (Global.SelectedControls[0].GetType() == typeof(UserControls.Line) && ((UserControls.Line)Global.SelectedControls[0]).LineType == LineTypes.Other)
			{
				posVisible = false;
				Global.listPosSizableRect.Add(PosSizableRect.LeftUp);
				Global.listPosSizableRect.Add(PosSizableRect.RightBottom);
			}

			if (posVisible)
			{
				// Move is skipped because it gives the hand cursor rather than a resize cursor.
				foreach (PosSizableRect value in Enum.GetValues(typeof(PosSizableRect)))
				{
					if (value != PosSizableRect.Move)
					{
						Global.listPosSizableRect.Add(value);
					}
				}
			}
		}

		/// <summary>
		/// Moves the first selected control so its top-left follows the cursor. With the raster on,
		/// both coordinates are floored to the grid and raised to at least 5: with RasterPixel 10,
		/// a cursor at (37, 3) gives (30, 5). Without the raster, a cursor at Y 5 or less, or an
		/// unchanged cursor point, leaves the control where it is.
		/// </summary>
		private void Move(Point cursorPoint, ref int x, ref int y, ref int xPoint, ref int yPoint)
		{
			double xValue = cursorPoint.X;
			double yValue = cursorPoint.Y;
			double rasterPixel = Global.RasterPixel;
			TransparentHost transparentHost = null;

			Global.SelectedControls[0].Cursor = Cursors.SizeAll;

			if (Global.SelectedControls[0] is TransparentHost)
			{
				transparentHost = (TransparentHost)Global.SelectedControls[0];
			}

			if (Global.RasterActive)
			{
				x = Convert.ToInt32(Global.RasterPixel * Math.Floor(xValue / rasterPixel));
				y = Convert.ToInt32(Global.RasterPixel * Math.Floor(yValue / rasterPixel));
				xPoint = Convert.ToInt32(Global.RasterPixel * Math.Floor(xValue / rasterPixel));
				yPoint = Convert.ToInt32(Global.RasterPixel * Math.Floor(yValue / rasterPixel));

				if (x <= 5)
				{
					x = 5;
				}

				if (y <= 5)
				{
					y = 5;
				}

				if (xPoint <= 5)
				{
					xPoint = 5;
				}

				if (yPoint <= 5)
				{
					yPoint = 5;
				}

				// A TransparentHost is moved through HostLocation and returns before Invalidate
				// runs.
				if (Global.SelectedControls[0] is TransparentHost)
				{
					transparentHost.HostLocation = new Point(x, y);
					return;
				}

				Global.SelectedControls[0].Invalidate();

				if (!Equals(_oldCursorPoint, cursorPoint))
				{
					Global.SelectedControls[0].Location = new Point(x, y);
				}
				return;
			}


			if (cursorPoint.Y > 5)
			{
				if (!Equals(_oldCursorPoint, cursorPoint))
				{

					Global.SelectedControls[0].Invalidate();


					x = cursorPoint.X;
					y = cursorPoint.Y;
					xPoint = cursorPoint.X;
					yPoint = cursorPoint.Y;

					if (Global.SelectedControls[0] is TransparentHost)
					{
						transparentHost.HostLocation = new Point(x, y);
					}
					else
					{
						Global.SelectedControls[0].Location = new Point(x, y);
					}
				}
			}
		}

		/// <summary>
		/// Drags the top edge while the bottom stays put, updating height, y and yPoint for the
		/// caller. In raster mode an upward drag floors the cursor to the grid and a downward one
		/// rounds it up. Without the raster the top follows the cursor exactly. Both shrinking
		/// paths keep the height at least 20.
		/// </summary>
		internal static void MoveTop(Point cursorPoint, ref int height, ref int y, ref int yPoint)
		{
			double yValue = cursorPoint.Y;
			double rasterPixel = Global.RasterPixel;
			bool isChanged = false;
			TransparentHost transparentHost = null;

			if (Global.SelectedControls[0] is TransparentHost)
			{
				transparentHost = (TransparentHost)Global.SelectedControls[0];
			}

			if (Global.RasterActive)
			{
				if (_oldY - cursorPoint.Y > 3)
				{
					// The top moves only once the cursor is more than half a cell above it. With
					// RasterPixel 10 and Top 50, a cursor at 44 passes (44 < 45), floors to 40,
					// and the height grows by 10.
					if (cursorPoint.Y < Global.SelectedControls[0].Top - (Global.RasterPixel / 2))
					{
						// A snapped top of 5 or less leaves y and height unchanged.
						if (Convert.ToInt32(Global.RasterPixel * Math.Floor(yValue / rasterPixel)) > 5)
						{
							y = Convert.ToInt32(Global.RasterPixel * Math.Floor(yValue / rasterPixel));
							yPoint = Convert.ToInt32(Global.RasterPixel * Math.Floor(yValue / rasterPixel));

							height += Global.SelectedControls[0].Top - y;
						}

						if (Global.SelectedControls[0] is TransparentHost)
						{
							isChanged = true;
							transparentHost.HostLocation = new Point(transparentHost.HostLocation.X, y);
							transparentHost.HostSize = new Size(transparentHost.HostSize.Width, height);
						}
						else
						{
							isChanged = true;
							Global.SelectedControls[0].Location = new Point(Global.SelectedControls[0].Location.X, y);
							Global.SelectedControls[0].Size = new Size(Global.SelectedControls[0].Width, height);
						}
					}

					// Records the resulting top so the next call measures the drag from it.
					_oldY = Global.SelectedControls[0].Top;
					return;
				}

				// Downward drag: the cursor must be at least half a cell below the top. With Top
				// 50, height 40 and cursor 56, rounding up gives 60, and 90 - 60 = 30 is not under
				// 20, so y becomes 60 and the height 30.
				if (cursorPoint.Y >= Global.SelectedControls[0].Top + (Global.RasterPixel / 2))
				{
					if (Global.SelectedControls[0].Top + height - Convert.ToInt32(Global.RasterPixel * Math.Ceiling(yValue / rasterPixel)) < 20)
					{
						isChanged = true;
						height = 20;
						y = Global.SelectedControls[0].Top;
						yPoint = Global.SelectedControls[0].Top;
					}
					else
					{
						isChanged = true;
						y = Convert.ToInt32(Global.RasterPixel * Math.Ceiling(yValue / rasterPixel));
						yPoint = Convert.ToInt32(Global.RasterPixel * Math.Ceiling(yValue / rasterPixel));

						height = height + Global.SelectedControls[0].Top - y;
					}

					if (isChanged)
					{
						if (Global.SelectedControls[0] is TransparentHost)
						{
							transparentHost.HostSize = new Size(transparentHost.HostSize.Width, height);
							transparentHost.HostLocation = new Point(transparentHost.HostLocation.X, y);
						}
						else
						{
							Global.SelectedControls[0].Size = new Size(Global.SelectedControls[0].Width, height);
							Global.SelectedControls[0].Location = new Point(Global.SelectedControls[0].Location.X, y);
						}
					}
				}

				_oldY = Global.SelectedControls[0].Top;
			}
			else
			{
				// The cursor Y becomes the new top and the height absorbs the difference: y 50,
				// height 40 and cursor 45 give height 45 and y 45. If the height would be 20 or
				// less, it is set to 20 and the top does not move.
				if (cursorPoint.Y > 5)
				{
					if (height + y - cursorPoint.Y <= 20)
					{
						height = 20;
						isChanged = true;
					}
					else
					{
						if (!Equals(_oldCursorPoint, cursorPoint))
						{
							height = height + (y - cursorPoint.Y);
							y = cursorPoint.Y;
							yPoint = cursorPoint.Y;
							isChanged = true;
						}
					}

					if (isChanged)
					{
						if (Global.SelectedControls[0] is TransparentHost)
						{
							transparentHost.HostSize = new Size(transparentHost.HostSize.Width, height);
							transparentHost.HostLocation = new Point(transparentHost.HostLocation.X, y);
						}
						else
						{
							Global.SelectedControls[0].Size = new Size(Global.SelectedControls[0].Width, height);
							Global.SelectedControls[0].Location = new Point(Global.SelectedControls[0].Location.X, y);
						}
					}
				}
			}
		}

		/// <summary>
		/// Left-edge counterpart of MoveTop, with the same grid rules, half-cell threshold and
		/// 20-pixel minimum width. LTLcontainer and LNLcontainer controls also get their inner
		/// C1SplitterPanel widened by the distance the edge moves.
		/// </summary>
		internal static void MoveLeft(Point cursorPoint, ref int width, ref int x, ref int xPoint)
		{
			double xValue = cursorPoint.X;
			double rasterPixel = Global.RasterPixel;
			bool isChanged = false;
			TransparentHost transparentHost = null;

			if (Global.SelectedControls[0] is TransparentHost)
			{
				transparentHost = (TransparentHost)Global.SelectedControls[0];
			}


			if (Global.RasterActive)
			{
				if (_oldX - cursorPoint.X > 3)
				{
					if (cursorPoint.X < Global.SelectedControls[0].Left - (Global.RasterPixel / 2))
					{
						if (Convert.ToInt32(Global.RasterPixel * Math.Floor(xValue / rasterPixel)) > 5)
						{
							isChanged = true;
							x = Convert.ToInt32(Global.RasterPixel * Math.Floor(xValue / rasterPixel));
							xPoint = Convert.ToInt32(Global.RasterPixel * Math.Floor(xValue / rasterPixel));

							width += Global.SelectedControls[0].Left - x;

						}
						if (isChanged)
						{
							if (Global.SelectedControls[0] is TransparentHost)
							{
								transparentHost.HostLocation = new Point(x, transparentHost.HostLocation.Y);
								transparentHost.HostSize = new Size(width, transparentHost.HostSize.Height);
							}
							else
							{
								// Left - x is read before Location is reassigned below, so it
								// still measures the edge's move: Left 50 and x 40 widen the panel
								// by 10.
								if (Global.SelectedControls[0].GetType() == typeof(UserControls.LTLcontainer))
								{
									((C1.Win.C1SplitContainer.C1SplitterPanel)(Global.SelectedControls[0].Controls[0].Controls[0])).Width += Global.SelectedControls[0].Left - x;
								}

								if (Global.SelectedControls[0].GetType() == typeof(UserControls.LNLcontainer))
								{
									((C1.Win.C1SplitContainer.C1SplitterPanel)(Global.SelectedControls[0].Controls[0].Controls[0])).Width += Global.SelectedControls[0].Left - x;
								}

								Global.SelectedControls[0].Location = new Point(x, Global.SelectedControls[0].Location.Y);
								Global.SelectedControls[0].Size = new Size(width, Global.SelectedControls[0].Height);
							}
						}
					}

					// Records the resulting left edge for the next call's leftward-drag test.
					_oldX = Global.SelectedControls[0].Left;
					return;
				}

				// Kept as the fallback edge when the width would fall under 20.
				int oldLeft = Global.SelectedControls[0].Left;
				if (cursorPoint.X >= Global.SelectedControls[0].Left + (Global.RasterPixel / 2))
				{
					// This check tests the snapped cursor against the right edge, like MoveTop.
					if (oldLeft + width - Convert.ToInt32(Global.RasterPixel * Math.Ceiling(xValue / rasterPixel)) < 20)
					{
						isChanged = true;
						width = 20;
						x = oldLeft;
						xPoint = oldLeft;
					}
					else
					{
						isChanged = true;
						x = Convert.ToInt32(Global.RasterPixel * Math.Ceiling(xValue / rasterPixel));
						xPoint = Convert.ToInt32(Global.RasterPixel * Math.Ceiling(xValue / rasterPixel));

						width = width + Global.SelectedControls[0].Left - x;
					}

					if (isChanged)
					{
						if (Global.SelectedControls[0] is TransparentHost)
						{
							transparentHost.HostSize = new Size(width, transparentHost.Height);
							transparentHost.HostLocation = new Point(x, transparentHost.HostLocation.Y);
						}
						else
						{
							if (Global.SelectedControls[0].GetType() == typeof(UserControls.LTLcontainer))
							{
								((C1.Win.C1SplitContainer.C1SplitterPanel)(Global.SelectedControls[0].Controls[0].Controls[0])).Width += Global.SelectedControls[0].Left - x;
							}

							if (Global.SelectedControls[0].GetType() == typeof(UserControls.LNLcontainer))
							{
								((C1.Win.C1SplitContainer.C1SplitterPanel)(Global.SelectedControls[0].Controls[0].Controls[0])).Width += Global.SelectedControls[0].Left - x;
							}

							Global.SelectedControls[0].Size = new Size(width, Global.SelectedControls[0].Height);
							Global.SelectedControls[0].Location = new Point(x, Global.SelectedControls[0].Location.Y);
						}
					}
				}
				_oldX = Global.SelectedControls[0].Left;
			}
			else
			{
				// Without the raster, x 50, width 100 and cursor 30 give width 120 and x 30. A
				// width of 20 or less becomes 20 and x stays put.
				if (cursorPoint.X > 5)
				{
					if (!Equals(_oldCursorPoint, cursorPoint))
					{
						if (width + x - cursorPoint.X <= 20)
						{
							isChanged = true;
							width = 20;
						}
						else
						{
							isChanged = true;
							width = width + (x - cursorPoint.X);
							x = cursorPoint.X;
							xPoint = cursorPoint.X;
						}

						if (isChanged)
						{
							if (Global.SelectedControls[0] is TransparentHost)
							{
								transparentHost.HostSize = new Size(width, transparentHost.Height);
								transparentHost.HostLocation = new Point(x, transparentHost.HostLocation.Y);
							}
							else
							{
								if (Global.SelectedControls[0].GetType() == typeof(UserControls.LTLcontainer))
								{
									((C1.Win.C1SplitContainer.C1SplitterPanel)(Global.SelectedControls[0].Controls[0].Controls[0])).Width += Global.SelectedControls[0].Left - x;
								}

								if (Global.SelectedControls[0].GetType() == typeof(UserControls.LNLcontainer))
								{
									((C1.Win.C1SplitContainer.C1SplitterPanel)(Global.SelectedControls[0].Controls[0].Controls[0])).Width += Global.SelectedControls[0].Left - x;
								}

								Global.SelectedControls[0].Size = new Size(width, Global.SelectedControls[0].Height);
								Global.SelectedControls[0].Location = new Point(x, Global.SelectedControls[0].Location.Y);
							}
						}
					}
				}
			}
		}

		/// <summary>
		/// Drags the bottom edge, so only height and yPoint change. In raster mode yPoint is the
		/// cursor rounded up to the grid, and the height is yPoint minus the control's top. Without
		/// the raster the height is the cursor Y minus y. Any exception raised inside is discarded.
		/// </summary>
		internal static void MoveBottom(Point cursorPoint, ref int height, ref int y, ref int yPoint)
		{
			try
			{
				double yValue = cursorPoint.Y;
				double rasterPixel = Global.RasterPixel;
				TransparentHost transparentHost = null;
				bool isChanged = false;

				if (Global.SelectedControls[0] is TransparentHost)
				{
					transparentHost = (TransparentHost)Global.SelectedControls[0];
				}

				if (Global.RasterActive)
				{
					// With RasterPixel 10, Top 50 and height 40, and _oldLocation.Y also 50, a
					// cursor at 78 lies above the bottom at 90 and at or below 85, so yPoint
					// becomes 80 and the height 30.
					if (_oldLocation.Y + Global.SelectedControls[0].Height > cursorPoint.Y)
					{
						if (cursorPoint.Y <= Global.SelectedControls[0].Top + height - (Global.RasterPixel / 2))
						{
							isChanged = true;
							yPoint = Convert.ToInt32(Global.RasterPixel * Math.Ceiling(yValue / rasterPixel));
						}
					}
					else if (cursorPoint.Y >= Global.SelectedControls[0].Top + height + (Global.RasterPixel / 2))
					{
						isChanged = true;
						yPoint = Convert.ToInt32(Global.RasterPixel * Math.Ceiling(yValue / rasterPixel));
					}

					// Runs even when neither branch fired, so the yPoint passed in must already be
					// the current bottom.
					height = yPoint - Global.SelectedControls[0].Top;
				}
				else
				{
					if (!Equals(_oldCursorPoint, cursorPoint))
					{
						isChanged = true;
						height = height + (cursorPoint.Y - height - y);
						yPoint = cursorPoint.Y;
					}
				}


				// A clamped height is written only if a branch above marked a change.
				if (height <= 20)
				{
					height = 20;
				}

				if (isChanged)
				{
					if (Global.SelectedControls[0] is TransparentHost)
					{
						transparentHost.HostSize = new Size(transparentHost.HostSize.Width, height);
					}
					else
					{
						if (Global.SelectedControls[0] is UserControls.Label)
						{
							// Labels are made 2 pixels taller than the computed height.
							Global.SelectedControls[0].Size = new Size(Global.SelectedControls[0].Width, height + 2);
						}
						else
						{
							Global.SelectedControls[0].Size = new Size(Global.SelectedControls[0].Width, height);
						}
					}
				}
			}
			catch
			{ }
		}

		/// <summary>
		/// Right-edge counterpart of MoveBottom: the width is xPoint minus Left in raster mode, or
		/// the cursor X minus x otherwise. Clamping to 20 also forces a write. The location is
		/// reassigned from x, so x must hold the current left edge. Any exception raised inside is
		/// discarded.
		/// </summary>
		internal static void MoveRight(Point cursorPoint, ref int width, ref int x, ref int xPoint)
		{

			try
			{
				double xValue = cursorPoint.X;
				double rasterPixel = Global.RasterPixel;
				TransparentHost transparentHost = null;
				bool isChanged = false;

				if (Global.SelectedControls[0] is TransparentHost)
				{
					transparentHost = (TransparentHost)Global.SelectedControls[0];
				}

				if (Global.RasterActive)
				{
					// With RasterPixel 10, Left 20, width 100 and _oldLocation.X 20, a cursor at
					// 131 is at or past 125, so xPoint becomes 140 and the width 120.
					if (_oldLocation.X + Global.SelectedControls[0].Width > cursorPoint.X)
					{
						if (cursorPoint.X <= Global.SelectedControls[0].Left + width - (Global.RasterPixel / 2))
						{
							isChanged = true;
							xPoint = Convert.ToInt32(Global.RasterPixel * Math.Ceiling(xValue / rasterPixel));
						}
					}
					else if (cursorPoint.X >= Global.SelectedControls[0].Left + width + (Global.RasterPixel / 2))
					{
						isChanged = true;
						xPoint = Convert.ToInt32(Global.RasterPixel * Math.Ceiling(xValue / rasterPixel));
					}
					width = xPoint - Global.SelectedControls[0].Left;
				}
				else
				{
					if (!Equals(_oldCursorPoint, cursorPoint))
					{
						isChanged = true;
						width = width + (cursorPoint.X - width - x);
						xPoint = cursorPoint.X;
					}
				}


				if (width <= 20)
				{
					width = 20;
					isChanged = true;
				}

				if (isChanged)
				{
					if (Global.SelectedControls[0] is TransparentHost)
					{
						transparentHost.HostSize = new Size(width, transparentHost.Height);
						transparentHost.HostLocation = new Point(x, transparentHost.HostLocation.Y);
					}
					else
					{
						if (Global.SelectedControls[0] is ParameterTextBox || Global.SelectedControls[0] is UserControls.Label || Global.SelectedControls[0] is UserControls.FlowLayoutPanel)
						{
							// Parameter text boxes, labels and flow layout panels get 2 extra
							// pixels of width.
							Global.SelectedControls[0].Size = new Size(width + 2, Global.SelectedControls[0].Height);
						}
						else
						{
							Global.SelectedControls[0].Size = new Size(width, Global.SelectedControls[0].Height);
						}
						Global.SelectedControls[0].Location = new Point(x, Global.SelectedControls[0].Location.Y);
					}
				}
			}
			catch
			{ }
		}
	}
}
