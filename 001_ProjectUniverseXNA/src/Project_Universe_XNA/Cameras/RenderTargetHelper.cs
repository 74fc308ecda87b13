/*
 * Picks render-target formats by asking the default graphics adapter which combinations it
 * supports, using the HiDef profile and no multisampling. Each method returns the first supported
 * option from a fixed preference order. SelectRenderTargetMode depends on SelectStencilMode: it
 * picks a depth format first, then tests colour formats against it, so its result is only meant to
 * be paired with that depth format.
 */
using System;
using Microsoft.Xna.Framework.Graphics;
namespace Project_Universe_XNA.Cameras
{
    public class RenderTargetHelper
    {
        public static DepthFormat SelectStencilMode()
        {
            // Each depth candidate is tested together with the surface format of the current
            // display mode, not with the colour format later chosen for the target.
            GraphicsAdapter adapter = GraphicsAdapter.DefaultAdapter;
            SurfaceFormat format = adapter.CurrentDisplayMode.Format;

            // Try to find a 24 bit depth 8 bit stencil
            if (adapter.QueryRenderTargetFormat(GraphicsProfile.HiDef,
                                               format,
                                               DepthFormat.Depth24Stencil8, 0, out _, out _, out _))
            {
                // The first supported entry wins, so the order of the checks sets the preference.
                return DepthFormat.Depth24Stencil8;
            }
            // 24 bit depth 8 bit stencil, single
            if (adapter.QueryRenderTargetFormat(GraphicsProfile.HiDef,
                                               format,
                                               DepthFormat.Depth24Stencil8, 0, out _, out _, out _))
            {
                return DepthFormat.Depth24Stencil8;
            }

            // 24 bit depth 4 bit stencil
            if (adapter.QueryRenderTargetFormat(GraphicsProfile.HiDef,
                                               format,
                                               DepthFormat.Depth24, 0, out _, out _, out _))
            {
                return DepthFormat.Depth24;
            }
            // 15 bit depth 1 bit stencil
            if (adapter.QueryRenderTargetFormat(GraphicsProfile.HiDef,
                                               format,
                                               DepthFormat.Depth16, 0, out _, out _, out _))
            {
                // If nothing below is supported the method returns None, so callers get no depth
                // buffer.
                return DepthFormat.Depth16;
            }
            // if everything fails, just return unknown
            return DepthFormat.None;
        }

        
        public static SurfaceFormat SelectRenderTargetMode()
        {
            
            GraphicsAdapter adapter = GraphicsAdapter.DefaultAdapter;
            SurfaceFormat format = adapter.CurrentDisplayMode.Format;
            
            // Colour formats are tested with this depth format, so a colour format only counts as
            // supported when it works with that depth buffer.
            DepthFormat bufferFormat = SelectStencilMode();

            // The preference order is Single (32-bit float), then HalfSingle (16-bit float), then
            // Color.
            if (adapter.QueryRenderTargetFormat(GraphicsProfile.HiDef,
                                               SurfaceFormat.Single,
                                               bufferFormat, 0, out _, out _, out _))
            {
                return SurfaceFormat.Single;
            }

           if (adapter.QueryRenderTargetFormat(GraphicsProfile.HiDef,
                                              SurfaceFormat.HalfSingle,
                                              bufferFormat, 0, out _, out _, out _))
           {
               return SurfaceFormat.HalfSingle;
           }

           if (adapter.QueryRenderTargetFormat(GraphicsProfile.HiDef,
                                              SurfaceFormat.Color,
                                              bufferFormat, 0, out _, out _, out _))
           {
               return SurfaceFormat.Color;
           }
           // Color is returned even when its own query fails, so the method never reports that no
           // format was found.
           return SurfaceFormat.Color;
        }
    }
}
