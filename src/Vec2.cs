/*
 * A mutable pair of floats. Being a struct, it is copied on assignment, so setting X or Y on a
 * copy, such as an element read from a list, leaves the stored value unchanged.
 */
using System;

namespace Benchmark
{
    /// <summary>
    /// A 2D point or scale for the SVG graphs; the operators work component by component.
    /// </summary>
    public struct Vec2
    {
        public Vec2(float x, float y)
        {
            m_x = x;
            m_y = y;
        }

        public float X
        {
            get { return m_x; }
            set { m_x = value; }
        }

        public float Y
        {
            get { return m_y; }
            set { m_y = value; }
        }

        public static Vec2 operator +(Vec2 a, Vec2 b)
        {
            return new Vec2(a.m_x + b.m_x, a.m_y + b.m_y);
        }

        public static Vec2 operator *(Vec2 a, Vec2 b)
        {
            return new Vec2(a.m_x * b.m_x, a.m_y * b.m_y);
        }

        public static Vec2 operator /(Vec2 a, Vec2 b)
        {
            // Division follows float rules: a zero component gives infinity or NaN instead of
            // throwing. For example, (1,0)/(0,0) gives (+infinity, NaN).
            return new Vec2(a.m_x / b.m_x, a.m_y / b.m_y);
        }

        public static Vec2 Max(Vec2 a, Vec2 b)
        {
            return new Vec2(Math.Max(a.m_x, b.m_x), Math.Max(a.m_y, b.m_y));
        }

        private float m_x;
        private float m_y;
    }
}
