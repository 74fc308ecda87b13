// Content pipeline for the game's effects (Shaders/*.glsl), built without mgfxc (which needs Wine):
// a GLSL fragment shader for SpriteBatch (it reads vTexCoord0 and vFrontColor from SpriteBatch's own vertex shader)
// packed into the MGFX effect format that MonoGame DesktopGL's Effect reads (one technique, one pass, pixel shader only).
// The n-th "uniform sampler2D" line samples texture n (GraphicsDevice.Textures[n]); each "uniform float/vec2/vec3/vec4"
// line is an effect parameter of that name, held in one register of the uniform array ps_uniforms_vec4.
using System.Collections.Generic;
using System.IO;
using System.Text;
using System.Text.RegularExpressions;
using Microsoft.Xna.Framework.Content.Pipeline;
using Microsoft.Xna.Framework.Content.Pipeline.Processors;

namespace ContentPipeline
{
    [ContentImporter(".glsl", DisplayName = "GLSL Effect Importer", DefaultProcessor = "GlslEffectProcessor")]
    public class GlslEffectImporter : ContentImporter<string>
    {
        public override string Import(string filename, ContentImporterContext context)
        {
            return File.ReadAllText(filename);
        }
    }

    [ContentProcessor(DisplayName = "GLSL Effect Processor")]
    public class GlslEffectProcessor : ContentProcessor<string, CompiledEffectContent>
    {
        public override CompiledEffectContent Process(string input, ContentProcessorContext context)
        {
            List<string> names = new List<string>();
            List<string> types = new List<string>();
            int registers = 0;
            StringBuilder code = new StringBuilder();
            foreach (string line in input.Replace("\r", "").Split('\n'))
            {
                Match uniform = Regex.Match(line, @"^\s*uniform\s+(sampler2D|float|vec2|vec3|vec4)\s+(\w+)\s*;");
                if (uniform.Success && uniform.Groups[1].Value != "sampler2D")
                {
                    int columns = uniform.Groups[1].Value == "float" ? 1 : uniform.Groups[1].Value[3] - '0';
                    code.Append("#define " + uniform.Groups[2].Value + " ps_uniforms_vec4[" + registers++ + "]." + "xyzw".Substring(0, columns) + "\n");
                }
                else
                    code.Append(line + "\n");
                if (uniform.Success)
                {
                    names.Add(uniform.Groups[2].Value);
                    types.Add(uniform.Groups[1].Value);
                }
            }
            if (registers > 0)
                code.Insert(0, "uniform vec4 ps_uniforms_vec4[" + registers + "];\n");
            byte[] glsl = Encoding.ASCII.GetBytes(code.ToString());

            MemoryStream stream = new MemoryStream();
            BinaryWriter writer = new BinaryWriter(stream);
            // Constant buffers: one, every non-texture parameter in its own register.
            writer.Write(registers > 0 ? 1 : 0);
            if (registers > 0)
            {
                writer.Write("ps_uniforms_vec4");
                writer.Write((short)(registers * 16));
                writer.Write(registers);
                for (int i = 0, register = 0; i < names.Count; i++)
                    if (types[i] != "sampler2D")
                    {
                        writer.Write(i);
                        writer.Write((ushort)(register++ * 16));
                    }
            }
            // Shaders: the pixel shader, its samplers, its constant buffer, no vertex attributes.
            writer.Write(1);
            writer.Write(false);
            writer.Write(glsl.Length);
            writer.Write(glsl);
            writer.Write((byte)(names.Count - registers));
            for (int i = 0, slot = 0; i < names.Count; i++)
                if (types[i] == "sampler2D")
                {
                    writer.Write((byte)0);
                    writer.Write((byte)slot);
                    writer.Write((byte)slot++);
                    writer.Write(false);
                    writer.Write(names[i]);
                    writer.Write((byte)i);
                }
            writer.Write((byte)(registers > 0 ? 1 : 0));
            if (registers > 0)
                writer.Write((byte)0);
            writer.Write((byte)0);
            // Parameters: class, type, name, semantic, annotations, rows, columns, elements, members, value.
            writer.Write(names.Count);
            for (int i = 0; i < names.Count; i++)
            {
                bool texture = types[i] == "sampler2D";
                int columns = texture ? 0 : types[i] == "float" ? 1 : types[i][3] - '0';
                writer.Write((byte)(texture ? 3 : columns == 1 ? 0 : 1));
                writer.Write((byte)(texture ? 7 : 3));
                writer.Write(names[i]);
                writer.Write("");
                writer.Write(0);
                writer.Write((byte)(texture ? 0 : 1));
                writer.Write((byte)columns);
                writer.Write(0);
                writer.Write(0);
                for (int c = 0; c < columns; c++)
                    writer.Write(0.0f);
            }
            // Techniques: one, with one pass: no vertex shader (SpriteBatch's stays), pixel shader 0, no render states.
            writer.Write(1);
            writer.Write("Technique1");
            writer.Write(0);
            writer.Write(1);
            writer.Write("Pass1");
            writer.Write(0);
            writer.Write(-1);
            writer.Write(0);
            writer.Write(false);
            writer.Write(false);
            writer.Write(false);
            writer.Write(0x5846474D);
            byte[] body = stream.ToArray();

            // Header: "MGFX", version 10, profile 0 (OpenGL), the key MonoGame caches the effect under.
            int key = 17;
            foreach (byte b in body)
                key = key * 31 + b;
            MemoryStream effect = new MemoryStream();
            BinaryWriter header = new BinaryWriter(effect);
            header.Write(0x5846474D);
            header.Write((byte)10);
            header.Write((byte)0);
            header.Write(key);
            header.Write(body);
            return new CompiledEffectContent(effect.ToArray());
        }
    }
}
