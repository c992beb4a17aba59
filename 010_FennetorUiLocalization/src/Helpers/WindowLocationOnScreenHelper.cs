using System.Windows;
using JetBrains.Annotations;

namespace Fennetor.Ui.Localization.Helpers
{
	public static class WindowLocationOnScreenHelper
	{
		/// <summary>
		/// Проверяет, находится ли заданный прямоугольник (окно) полностью в пределах видимости виртуального экрана
		/// </summary>
		public static bool IsRectangleCompletelyWithinScreenBounds(double left, double top, double width, double height)
		{
			if ((width == 0) || (height == 0))
			{
				return false;
			}
			
			// A negative width or height makes the Rect constructor throw.
			var windowRectangle = new Rect(left, top, width, height);
			var virtualScreenRectangle = new Rect(SystemParameters.VirtualScreenLeft, SystemParameters.VirtualScreenTop, SystemParameters.VirtualScreenWidth, SystemParameters.VirtualScreenHeight);

			if (!virtualScreenRectangle.IntersectsWith(windowRectangle))
			{
				return false;
			}

			var intersectRectangle = Rect.Intersect(virtualScreenRectangle, windowRectangle);

			// Areas are truncated to int: 100×100 with 0.3 outside gives 9970 against 10000, which
			// is false. An overhang worth under one square unit passes.
			var square = (int)(windowRectangle.Width * windowRectangle.Height);
			var intersectSquare = (int)(intersectRectangle.Width * intersectRectangle.Height);
			return square == intersectSquare; // пересечение прямоугольника окна с экраном равно размеру всего прямоугольника
		}
	}
}
