/*
 * Picks a set of sprite sheets to load to match the screen's resolution scale. It also loads
 * "glitch" images, in which a named tile's region is applied to the texture of a randomly chosen
 * loaded sheet. The sheet names come from three static lists, large, medium and small. Setup must
 * add the chosen list before the base setup runs, and the Random used for the glitch pick is taken
 * from the game's services in the constructor.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using Microsoft.Xna.Framework;
using Jalreza.XNA;
using Jalreza.Core;
using Microsoft.Xna.Framework.Graphics;
using Microsoft.Xna.Framework.Content;
using System.IO;
using Screen = Jalreza.Core.Screen;

namespace BattlePillars.XNA
{
    public class BattlePillarsContentLoader : ContentLoader
    {
        #region readonly fields
        public static readonly string[] LargeSheets = new[] 
		{ 
            "battlepillars_large_background1",
            "battlepillars_large_background2",
            "battlepillars_large_basic1",
            "battlepillars_large_basic2",
            "battlepillars_large_boss1",
            "battlepillars_large_button1",
            "battlepillars_large_button2",
            "battlepillars_large_button3",
            "battlepillars_large_button4",
            "battlepillars_large_logos1",
            "battlepillars_large_logos2",
            "battlepillars_large_menu1",
            "battlepillars_large_title1",
		};

        public static readonly string[] MediumSheets = new[] 
		{ 
            "battlepillars_medium1" ,
            "battlepillars_medium2" ,
            "battlepillars_medium3" ,
            "battlepillars_medium4" ,
            "battlepillars_medium_logos" ,
		};

        public static readonly string[] SmallSheets = new[] 
		{ 
            "battlepillars_small1" ,
            "battlepillars_small_logos" ,
		};

		#endregion
        private Random _random;

        public BattlePillarsContentLoader(JalrezaGame game) : base(game)
        {
            // The game registers its Random service before it creates this loader, so the lookup
            // finds it when the loader is built through BattlepillarsGame.SetupGame.
            _random = ((Game)_game).Services.GetService<Random>();
        }

        public override void Setup()
        {
            // A scale of exactly 2 selects the large sheets and exactly 0.5 selects the small
            // ones. Any other value, including 1, falls back to the medium sheets.
            if (Screen.Scale == 2)
            {
                _sheetsToLoad.AddRange(LargeSheets);
            }
            else if (Screen.Scale == 0.5f)
            {
                _sheetsToLoad.AddRange(SmallSheets);
            }
            else
            {
                _sheetsToLoad.AddRange(MediumSheets);
            }
            base.Setup();
        }

        public Image LoadGlitchTexture(string name, bool isSpriteSheet = false)
        {
            Image image;
            try
            {
                SpriteTile tile;
                // Only names that resolve to a known tile get the glitch treatment. Sprite sheets
                // and unknown names are loaded as standalone files.
                if (!isSpriteSheet && _tiles.TryGetValue(GetTextureName(name, false, true), out tile))
                {
                    // The texture comes from a random entry in _sheetsToLoad, but the SpriteTile
                    // is the one found for the requested name. The tile's region is therefore cut
                    // from whichever sheet was drawn.
                    image = LoadTexture(_sheetsToLoad[_random.Next(_sheetsToLoad.Count)], true);
                    image = new Image { Texture = image.Texture, SpriteTile = tile };
                }
                else
                {
                    var fileName = GetTextureName(name, isSpriteSheet, false);
                    // The standalone texture is stored in the image cache under the plain name,
                    // not under the resolved file name.
                    image = _imageCache[name] = new Image { Texture = _content.Load<Texture2D>(Path.Combine(ImagesDirectory, fileName)) };
                }
            }
            catch
            {
                image = null;
            }
            return image;
        }
    }
}
