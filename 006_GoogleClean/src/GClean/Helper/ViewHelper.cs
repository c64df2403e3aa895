/*
 * Animates WPF Grids over 0.3 seconds, either sliding one along Canvas.Left or changing its width.
 * AnimateX uses CalculateWidthBetween to turn a step from one index to another into a pixel
 * distance, found by summing the widths of the slots passed over.
 */
using System;
using System.Windows;
using System.Windows.Controls;
using System.Windows.Media.Animation;

namespace GClean.Helper
{
    internal static class ViewHelper
    {
        internal static void AnimateX(
            Grid target,
            double[] widths,
            ref int currentIndex,
            int newIndex)
        {
            // currentIndex is passed by reference but is not assigned in either method, so the
            // caller keeps track of the index itself.
            var width = CalculateWidthBetween(widths, ref currentIndex, newIndex);

            var left = (double)target.GetValue(Canvas.LeftProperty);
            var animation = new DoubleAnimation()
            {
                From = left,
                To = currentIndex < newIndex ? left + width : left - width,
                Duration = TimeSpan.FromSeconds(.3),
            };
            target.BeginAnimation(Canvas.LeftProperty, animation);
        }

        internal static void AnimateWidth(
            Grid target,
            double value)
        {
            var animation = new DoubleAnimation()
            {
                From = target.ActualWidth,
                To = value,
                Duration = TimeSpan.FromSeconds(.3)
            };
            // Starts from ActualWidth, the rendered size, so the animation begins where the grid
            // currently appears.
            target.BeginAnimation(Grid.WidthProperty, animation);
        }

        internal static double CalculateWidthBetween(
            double[] widths,
            ref int currentIndex,
            int newIndex)
        {
            var width = 0.0;
            // A currentIndex of -1 gives 0, as does an equal index. For example, with widths {100,
            // 80, 120}, going from 0 to 2 sums 100 + 80 = 180.
            if (currentIndex < newIndex && currentIndex > -1)
            {
                for (int i = currentIndex; i < newIndex; i++)
                {
                    width += widths[i];
                }
            }
            else if (currentIndex > newIndex)
            {
                // Going back from 2 to 0 sums indices 1 and 0, which gives 80 + 100 = 180, the
                // same distance as going forward.
                for (var i = currentIndex - 1; i >= newIndex; i--)
                {
                    width += widths[i];
                }
            }
            return width;
        }
    }
}
