using System;
using Microsoft.Xna.Framework.Graphics;
namespace Project_Universe_XNA.Cameras
{
    public class RenderTargetHelper
    {
        public static DepthFormat SelectStencilMode()
        {
            GraphicsAdapter adapter = GraphicsAdapter.DefaultAdapter;
            SurfaceFormat format = adapter.CurrentDisplayMode.Format;

            // Try to find a 24 bit depth 8 bit stencil
            if (adapter.CheckDepthStencilMatch(DeviceType.Hardware,
                                               format, format,
                                               DepthFormat.Depth24Stencil8))
            {
                return DepthFormat.Depth24Stencil8;
            }
            // 24 bit depth 8 bit stencil, single
            if (adapter.CheckDepthStencilMatch(DeviceType.Hardware,
                                               format, format,
                                               DepthFormat.Depth24Stencil8Single))
            {
                return DepthFormat.Depth24Stencil8Single;
            }

            // 24 bit depth 4 bit stencil
            if (adapter.CheckDepthStencilMatch(DeviceType.Hardware,
                                               format, format,
                                               DepthFormat.Depth24Stencil4))
            {
                return DepthFormat.Depth24Stencil4;
            }
            // 15 bit depth 1 bit stencil
            if (adapter.CheckDepthStencilMatch(DeviceType.Hardware,
                                               format, format,
                                               DepthFormat.Depth15Stencil1))
            {
                return DepthFormat.Depth15Stencil1;
            }
            // if everything fails, just return unknown
            return DepthFormat.Unknown;
        }

        
        public static SurfaceFormat SelectRenderTargetMode()
        {
            
            GraphicsAdapter adapter = GraphicsAdapter.DefaultAdapter;
            SurfaceFormat format = adapter.CurrentDisplayMode.Format;
            
            DepthFormat bufferFormat = SelectStencilMode();

            if (adapter.CheckDepthStencilMatch(DeviceType.Hardware,
                                               format, SurfaceFormat.Single,
                                               bufferFormat))
            {
                return SurfaceFormat.Single;
            }

           if (adapter.CheckDepthStencilMatch(DeviceType.Hardware,
                                              format, SurfaceFormat.HalfSingle,
                                              bufferFormat))
           {
               return SurfaceFormat.HalfSingle;
           }

           if (adapter.CheckDepthStencilMatch(DeviceType.Hardware,
                                              format, SurfaceFormat.Color,
                                              bufferFormat))
           {
               return SurfaceFormat.Color;
           }
           return SurfaceFormat.Unknown;
        }
    }
}
