using System;
using System.Drawing;

namespace KantanEcomapCore
{
    /// <summary>
    /// 座標関連
    /// </summary>
    internal static class PointHelper
    {
        /// <summary>
        /// どのオブジェクトにも含まれない座標
        /// </summary>
        public static readonly Point Minus1 = new Point(-1, -1);

        /// <summary>
        /// 座標の引き算(a - b)
        /// </summary>
        /// <param name="a"></param>
        /// <param name="b"></param>
        /// <returns></returns>
        public static Point Minus(Point a, Point b)
        {
            return new Point(a.X - b.X, a.Y - b.Y);
        }

        /// <summary>
        /// 2点間の距離
        /// </summary>
        /// <param name="a"></param>
        /// <param name="b"></param>
        /// <returns></returns>
        public static double GetLength(PointF a, PointF b)
        {
            double dx = b.X - a.X;
            double dy = b.Y - a.Y;
            return Math.Sqrt(dx * dx + dy * dy);
        }

        /// <summary>
        /// 始点から終点へのラジアン
        /// </summary>
        /// <param name="start"></param>
        /// <param name="end"></param>
        /// <returns></returns>
        public static double GetRadian(PointF start, PointF end)
        {
            return Math.Atan2(end.Y - start.Y, end.X - start.X);
        }

        /// <summary>
        /// 角度をラジアンに変換
        /// </summary>
        /// <param name="angle"></param>
        /// <returns></returns>
        public static double AngleToRadian(double angle)
        {
            return angle * Math.PI / 180;
        }

        /// <summary>
        /// 基準点から指定の距離・ラジアンの座標
        /// </summary>
        /// <param name="origin"></param>
        /// <param name="length">負の場合は逆向き</param>
        /// <param name="radian"></param>
        /// <returns></returns>
        public static PointF GetPoint(PointF origin, double length, double radian)
        {
            return new PointF((float)(origin.X + length * Math.Cos(radian)), (float)(origin.Y + length * Math.Sin(radian)));
        }

        /// <summary>
        /// 座標が円の中にあるか
        /// </summary>
        /// <param name="point"></param>
        /// <param name="center"></param>
        /// <param name="radius"></param>
        /// <returns></returns>
        public static bool InCircle(Point point, Point center, int radius)
        {
            return GetLength(point, center) <= radius;
        }

        /// <summary>
        /// 2点を対角とする矩形
        /// </summary>
        /// <param name="p1"></param>
        /// <param name="p2"></param>
        /// <returns></returns>
        public static Rectangle MakeRectangle(Point p1, Point p2)
        {
            return Rectangle.FromLTRB(Math.Min(p1.X, p2.X), Math.Min(p1.Y, p2.Y), Math.Max(p1.X, p2.X), Math.Max(p1.Y, p2.Y));
        }

        /// <summary>
        /// 座標を指定サイズの範囲内に収める
        /// </summary>
        /// <param name="point"></param>
        /// <param name="size"></param>
        /// <returns></returns>
        public static Point GetPointInRange(Point point, Size size)
        {
            return new Point(Math.Max(0, Math.Min(point.X, size.Width - 1)), Math.Max(0, Math.Min(point.Y, size.Height - 1)));
        }
    }
}
