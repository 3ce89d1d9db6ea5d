using System;
using System.Collections.Generic;
using System.IO;
using Jalreza.XNA;
using Newtonsoft.Json;

namespace Jalreza.Core.Conversion
{
    // Element files: Content/Elements/<name>.json under the app's base directory, one JSON object
    // that deserialises straight into Element (property names as in the classes; omitted = default).
    //   Element      { Name, Width, Height, States } starting in "default" (else the first state)
    //   ElementState { Name, MaxFrame (last frame, 0 = still), Loops, ClickState (state played when
    //                  clicked), NextState (state that follows once this one has played), Tappable
    //                  (false: no tap in this state), Sprites, TextObjects, ChildElements, Bounds, Events }
    //   Sprite       { Type, Texture, Left, Top, Width, Height, OriginX, OriginY, ScaleX, ScaleY,
    //                  Rotate (radians), Alpha, Red, Green, Blue (0-255), FlipHorizontal,
    //                  HorizontalAlignment, VerticalAlignment, Frames }
    //   TextObject   { Type, TextKey, IsLiteral, Font, FontSize, Left, Top, Width, Height, OriginX,
    //                  OriginY, ScaleX, ScaleY, ScaleForeignLatin, Alpha, Red, Green, Blue,
    //                  TextAlignment, HorizontalAlignment, VerticalAlignment, TextWrap,
    //                  IgnoreSpecialLanguageFlags, Frames }
    //   ChildElement { Name, Type, File (element file of the child), Left, Top, ScaleX, ScaleY,
    //                  OriginX, OriginY, HorizontalAlignment, VerticalAlignment (in the parent),
    //                  State (initial state), Frames }
    //   KeyFrame     { Frame, Left, Top, ScaleX, ScaleY, Rotate, Alpha, Texture }  placement at a
    //                  frame, interpolated between key frames; Texture switches the sprite's texture
    //   Bounds       { Name, Type, X, Y, Width, Height }    Event { Frame, Name, Parameter }
    // Left/Top/X/Y/Width/Height/FontSize are reference units (a 960x640 screen) relative to the
    // element's top-left; they are converted to pixels (ScreenUnit) here. OriginX/OriginY are
    // fractions of the size (0.5 = centre). Enums are written by name ("Center"). Frames run at 30 a
    // second; Event.Name "sound" plays the sound named by Parameter.
    public class BinaryLoader
    {
        private readonly Dictionary<string, string> _files = new Dictionary<string, string>();

        public Element LoadElement(string name)
        {
            string json;
            if (!_files.TryGetValue(name, out json))
            {
                json = File.ReadAllText(Path.Combine(ContentLoader.ContentPath, "Elements", name + ".json"));
                _files[name] = json;
            }

            Element element = JsonConvert.DeserializeObject<Element>(json);
            element.Width = Convert(element.Width);
            element.Height = Convert(element.Height);
            foreach (ElementState state in element.States)
            {
                foreach (Sprite sprite in state.Sprites)
                {
                    sprite.Left = Convert(sprite.Left);
                    sprite.Top = Convert(sprite.Top);
                    sprite.Width = Convert(sprite.Width);
                    sprite.Height = Convert(sprite.Height);
                    ConvertFrames(sprite.Frames);
                }
                foreach (TextObject text in state.TextObjects)
                {
                    text.Left = Convert(text.Left);
                    text.Top = Convert(text.Top);
                    text.Width = Convert(text.Width);
                    text.Height = Convert(text.Height);
                    text.FontSize = Convert(text.FontSize);
                    ConvertFrames(text.Frames);
                }
                foreach (ChildElement child in state.ChildElements)
                {
                    child.Left = Convert(child.Left);
                    child.Top = Convert(child.Top);
                    ConvertFrames(child.Frames);
                }
                foreach (Bounds bounds in state.Bounds)
                {
                    bounds.X = Convert(bounds.X);
                    bounds.Y = Convert(bounds.Y);
                    bounds.Width = Convert(bounds.Width);
                    bounds.Height = Convert(bounds.Height);
                }
            }
            return element;
        }

        private static void ConvertFrames(List<KeyFrame> frames)
        {
            if (frames == null)
            {
                return;
            }
            foreach (KeyFrame frame in frames)
            {
                frame.Left = Convert(frame.Left);
                frame.Top = Convert(frame.Top);
            }
        }

        private static float Convert(float value)
        {
            return new ScreenUnit(value);
        }

        private static float? Convert(float? value)
        {
            return value.HasValue ? Convert(value.Value) : (float?)null;
        }
    }
}
