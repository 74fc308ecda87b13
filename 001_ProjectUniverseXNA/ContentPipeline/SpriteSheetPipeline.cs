// Content pipeline for SpriteSheetRuntime.SpriteSheet (stubs/SpriteSheet.cs): a .spritesheet file, an XML list of named rectangles over one image,
// <SpriteSheet Texture="image.png"><Sprite Name="..." X="0" Y="0" Width="64" Height="64" />...</SpriteSheet>,
// built into the texture, then the count and, in file order (the index), each sprite's name and X, Y, Width, Height.
using System.Collections.Generic;
using System.IO;
using System.Xml.Linq;
using Microsoft.Xna.Framework.Content.Pipeline;
using Microsoft.Xna.Framework.Content.Pipeline.Graphics;
using Microsoft.Xna.Framework.Content.Pipeline.Serialization.Compiler;

namespace ContentPipeline
{
    /// <summary>
    /// SpriteNames and SpriteRectangles are parallel lists. Entry i of each describes the same
    /// sprite, and each rectangle holds X, Y, Width and Height in that order.
    /// </summary>
    public class SpriteSheetContent
    {
        public TextureContent Texture;
        public List<string> SpriteNames = new List<string>();
        public List<int[]> SpriteRectangles = new List<int[]>();
    }

    [ContentImporter(".spritesheet", DisplayName = "Sprite Sheet Importer", DefaultProcessor = "SpriteSheetProcessor")]
    public class SpriteSheetImporter : ContentImporter<SpriteSheetContent>
    {
        public override SpriteSheetContent Import(string filename, ContentImporterContext context)
        {
            SpriteSheetContent sheet = new SpriteSheetContent();
            XElement root = XDocument.Load(filename).Root;
            // The image path is taken relative to the .spritesheet file's own folder. A sheet at
            // Content/Ships/a.spritesheet with Texture="a.png" loads Content/Ships/a.png.
            string textureFile = Path.Combine(Path.GetDirectoryName(filename), (string)root.Attribute("Texture"));
            sheet.Texture = new TextureImporter().Import(textureFile, context);
            // Recording the image as a dependency makes the sheet rebuild when only the image
            // changes.
            context.AddDependency(textureFile);
            foreach (XElement sprite in root.Elements("Sprite"))
            {
                sheet.SpriteNames.Add((string)sprite.Attribute("Name"));
                // Each explicit int cast throws if its attribute is missing or is not a number, so
                // every Sprite element needs all four attributes.
                sheet.SpriteRectangles.Add(new int[] { (int)sprite.Attribute("X"), (int)sprite.Attribute("Y"), (int)sprite.Attribute("Width"), (int)sprite.Attribute("Height") });
            }
            return sheet;
        }
    }

    [ContentProcessor(DisplayName = "Sprite Sheet Processor")]
    public class SpriteSheetProcessor : ContentProcessor<SpriteSheetContent, SpriteSheetContent>
    {
        public override SpriteSheetContent Process(SpriteSheetContent input, ContentProcessorContext context)
        {
            // The image goes through the standard TextureProcessor so that it is written as a
            // built texture rather than as raw imported content.
            input.Texture = context.Convert<TextureContent, TextureContent>(input.Texture, "TextureProcessor");
            return input;
        }
    }

    [ContentTypeWriter]
    public class SpriteSheetWriter : ContentTypeWriter<SpriteSheetContent>
    {
        protected override void Write(ContentWriter output, SpriteSheetContent value)
        {
            // The texture goes first, with its type id, and the sprite count follows.
            // SpriteSheetReader must read them in this order.
            output.WriteObject(value.Texture);
            output.Write(value.SpriteNames.Count);
            for (int i = 0; i < value.SpriteNames.Count; i++)
            {
                output.Write(value.SpriteNames[i]);
                // Four ints are written per sprite with no length prefix, so the reader takes
                // exactly four after each name. The importer always builds four-element arrays.
                foreach (int number in value.SpriteRectangles[i])
                {
                    output.Write(number);
                }
            }
        }

        /// <summary>
        /// The reader is named as "Type, Assembly" and is resolved when the content loads.
        /// </summary>
        public override string GetRuntimeReader(TargetPlatform targetPlatform)
        {
            return "SpriteSheetRuntime.SpriteSheetReader, Stubs";
        }
    }
}
