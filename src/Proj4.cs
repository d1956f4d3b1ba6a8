using System;
using System.Runtime.InteropServices;

namespace XrGeocoder
{
    /// <summary>
    /// Projects longitude and latitude in degrees to the x and y of a PROJ definition, through
    /// the PROJ library ("proj", mapped to libproj.so.25 in the exe's .config under Mono).
    /// </summary>
    public class Proj4
    {
        private const int PJ_FWD = 1;

        [DllImport("proj")]
        private static extern IntPtr proj_create(IntPtr ctx, string definition);

        [DllImport("proj")]
        private static extern UIntPtr proj_trans_generic(IntPtr P, int direction,
            ref double x, UIntPtr sx, UIntPtr nx, ref double y, UIntPtr sy, UIntPtr ny,
            IntPtr z, UIntPtr sz, UIntPtr nz, IntPtr t, UIntPtr st, UIntPtr nt);

        private IntPtr pj;

        public Proj4(string definition, int nCode)
        {
            pj = proj_create(IntPtr.Zero, definition);
            if (pj == IntPtr.Zero)
                throw new ArgumentException("PROJ cannot create: " + definition);
        }

        public void To(ref double x, ref double y)
        {
            x *= Math.PI / 180.0;
            y *= Math.PI / 180.0;
            UIntPtr size = (UIntPtr)sizeof(double), one = (UIntPtr)1, none = UIntPtr.Zero;
            proj_trans_generic(pj, PJ_FWD, ref x, size, one, ref y, size, one,
                IntPtr.Zero, none, none, IntPtr.Zero, none, none);
        }
    }
}
