// Replacement for the XNA "Primitives" sample class PrimitiveBatch: draws the lines (LineList) or triangles (TriangleList) it is given, in screen space.
using System.Collections.Generic;
using Microsoft.Xna.Framework;
using Microsoft.Xna.Framework.Graphics;

public class PrimitiveBatch
{
    readonly GraphicsDevice Device;
    readonly BasicEffect Effect;
    readonly List<VertexPositionColor> Vertices = new List<VertexPositionColor>();
    PrimitiveType Type;

    public PrimitiveBatch(GraphicsDevice graphicsDevice)
    {
        Device = graphicsDevice;
        Effect = new BasicEffect(graphicsDevice);
        Effect.VertexColorEnabled = true;
    }

    /// <summary>
    /// Calling Begin twice without End just restarts the batch here, whereas the sample's Begin
    /// throws.
    /// </summary>
    public void Begin(PrimitiveType primitiveType)
    {
        Type = primitiveType;
        Vertices.Clear();
    }

    public void AddVertex(Vector2 vertex, Color color)
    {
        Vertices.Add(new VertexPositionColor(new Vector3(vertex, 0), color));
    }

    public void End()
    {
        int count = Type == PrimitiveType.LineList ? Vertices.Count / 2 : Vertices.Count / 3;
        if (count > 0)
        {
            Effect.Projection = Matrix.CreateOrthographicOffCenter(0, Device.Viewport.Width, Device.Viewport.Height, 0, 0, 1);
            Effect.CurrentTechnique.Passes[0].Apply();
            Device.DrawUserPrimitives(Type, Vertices.ToArray(), 0, count);
        }
        Vertices.Clear();
    }
}
