using System;
using System.Windows;
using System.Windows.Controls.Primitives;
using Base.Ui.WPF.ViewModel.Enums;

namespace Base.Ui.WPF.ViewModel.Tool
{
    /// <summary>
    /// Places the tutorial popup around its target. The side comes first in a placement name and
    /// the alignment along that side second: TopLeft is above the target with the left edges
    /// lined up, LeftTop is to its left with the top edges lined up.
    /// </summary>
    public static class PlacementHelper
    {
        /// <summary>
        /// The requested position comes first and the same alignment on the opposite side second,
        /// so WPF can flip the popup when the requested side does not fit on screen.
        /// </summary>
        public static CustomPopupPlacement[] CustomPopupPlacementCallback(Size popupSize, Size targetSize, TutorialPopupPlacement placement)
        {
            var opposite = GetOpposite(placement);
            if (opposite == placement)
            {
                return new[] { GetPlacement(popupSize, targetSize, placement) };
            }

            return new[] { GetPlacement(popupSize, targetSize, placement), GetPlacement(popupSize, targetSize, opposite) };
        }

        /// <summary>
        /// Tells from the popup's position on screen whether WPF kept the requested side or flipped
        /// it; the requested placement is returned when the positions can't be read.
        /// </summary>
        public static TutorialPopupPlacement GetActualPlacement(Popup popup, TutorialPopupPlacement requested)
        {
            if (popup?.Child is not FrameworkElement child || popup.PlacementTarget is not FrameworkElement target)
            {
                return requested;
            }

            if (PresentationSource.FromVisual(child) == null || PresentationSource.FromVisual(target) == null)
            {
                return requested;
            }

            var popupTopLeft = child.PointToScreen(new Point(0, 0));
            var targetTopLeft = target.PointToScreen(new Point(0, 0));
            var targetBottomRight = target.PointToScreen(new Point(target.ActualWidth, target.ActualHeight));

            switch (GetSide(requested))
            {
                case Side.Top when popupTopLeft.Y >= targetBottomRight.Y:
                case Side.Bottom when popupTopLeft.Y < targetTopLeft.Y:
                case Side.Left when popupTopLeft.X >= targetBottomRight.X:
                case Side.Right when popupTopLeft.X < targetTopLeft.X:
                    return GetOpposite(requested);
                default:
                    return requested;
            }
        }

        private enum Side
        {
            None,
            Top,
            Bottom,
            Left,
            Right
        }

        private static Side GetSide(TutorialPopupPlacement placement)
        {
            switch (placement)
            {
                case TutorialPopupPlacement.TopLeft:
                case TutorialPopupPlacement.TopCenter:
                case TutorialPopupPlacement.TopRight:
                    return Side.Top;
                case TutorialPopupPlacement.BottomLeft:
                case TutorialPopupPlacement.BottomCenter:
                case TutorialPopupPlacement.BottomRight:
                    return Side.Bottom;
                case TutorialPopupPlacement.LeftTop:
                case TutorialPopupPlacement.LeftCenter:
                case TutorialPopupPlacement.LeftBottom:
                    return Side.Left;
                case TutorialPopupPlacement.RightTop:
                case TutorialPopupPlacement.RightCenter:
                case TutorialPopupPlacement.RightBottom:
                    return Side.Right;
                default:
                    return Side.None;
            }
        }

        /// <summary>
        /// The same alignment on the other side of the target; Center has no opposite.
        /// </summary>
        private static TutorialPopupPlacement GetOpposite(TutorialPopupPlacement placement)
        {
            switch (placement)
            {
                case TutorialPopupPlacement.TopLeft: return TutorialPopupPlacement.BottomLeft;
                case TutorialPopupPlacement.TopCenter: return TutorialPopupPlacement.BottomCenter;
                case TutorialPopupPlacement.TopRight: return TutorialPopupPlacement.BottomRight;
                case TutorialPopupPlacement.BottomLeft: return TutorialPopupPlacement.TopLeft;
                case TutorialPopupPlacement.BottomCenter: return TutorialPopupPlacement.TopCenter;
                case TutorialPopupPlacement.BottomRight: return TutorialPopupPlacement.TopRight;
                case TutorialPopupPlacement.LeftTop: return TutorialPopupPlacement.RightTop;
                case TutorialPopupPlacement.LeftCenter: return TutorialPopupPlacement.RightCenter;
                case TutorialPopupPlacement.LeftBottom: return TutorialPopupPlacement.RightBottom;
                case TutorialPopupPlacement.RightTop: return TutorialPopupPlacement.LeftTop;
                case TutorialPopupPlacement.RightCenter: return TutorialPopupPlacement.LeftCenter;
                case TutorialPopupPlacement.RightBottom: return TutorialPopupPlacement.LeftBottom;
                default: return placement;
            }
        }

        /// <summary>
        /// Offsets are relative to the target's top-left corner.
        /// </summary>
        private static CustomPopupPlacement GetPlacement(Size popupSize, Size targetSize, TutorialPopupPlacement placement)
        {
            double centerX = (targetSize.Width - popupSize.Width) / 2;
            double centerY = (targetSize.Height - popupSize.Height) / 2;
            double rightX = targetSize.Width - popupSize.Width;
            double bottomY = targetSize.Height - popupSize.Height;

            switch (placement)
            {
                case TutorialPopupPlacement.TopLeft:
                    return new CustomPopupPlacement(new Point(0, -popupSize.Height), PopupPrimaryAxis.Horizontal);
                case TutorialPopupPlacement.TopCenter:
                    return new CustomPopupPlacement(new Point(centerX, -popupSize.Height), PopupPrimaryAxis.Horizontal);
                case TutorialPopupPlacement.TopRight:
                    return new CustomPopupPlacement(new Point(rightX, -popupSize.Height), PopupPrimaryAxis.Horizontal);
                case TutorialPopupPlacement.BottomLeft:
                    return new CustomPopupPlacement(new Point(0, targetSize.Height), PopupPrimaryAxis.Horizontal);
                case TutorialPopupPlacement.BottomCenter:
                    return new CustomPopupPlacement(new Point(centerX, targetSize.Height), PopupPrimaryAxis.Horizontal);
                case TutorialPopupPlacement.BottomRight:
                    return new CustomPopupPlacement(new Point(rightX, targetSize.Height), PopupPrimaryAxis.Horizontal);
                case TutorialPopupPlacement.LeftTop:
                    return new CustomPopupPlacement(new Point(-popupSize.Width, 0), PopupPrimaryAxis.Vertical);
                case TutorialPopupPlacement.LeftCenter:
                    return new CustomPopupPlacement(new Point(-popupSize.Width, centerY), PopupPrimaryAxis.Vertical);
                case TutorialPopupPlacement.LeftBottom:
                    return new CustomPopupPlacement(new Point(-popupSize.Width, bottomY), PopupPrimaryAxis.Vertical);
                case TutorialPopupPlacement.RightTop:
                    return new CustomPopupPlacement(new Point(targetSize.Width, 0), PopupPrimaryAxis.Vertical);
                case TutorialPopupPlacement.RightCenter:
                    return new CustomPopupPlacement(new Point(targetSize.Width, centerY), PopupPrimaryAxis.Vertical);
                case TutorialPopupPlacement.RightBottom:
                    return new CustomPopupPlacement(new Point(targetSize.Width, bottomY), PopupPrimaryAxis.Vertical);
                default:
                    return new CustomPopupPlacement(new Point(centerX, centerY), PopupPrimaryAxis.None);
            }
        }
    }
}
