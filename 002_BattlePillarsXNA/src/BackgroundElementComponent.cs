/*
 * Draws a background element whose children and sprites all share its camera distance and
 * nightmare flag. Each element is culled against the camera bounds for its distance before its
 * state component draws. Sprites become glitch sprites, nightmare sprites or plain background
 * sprites. Nightmare sprites receive NightmareBackground as a texture renamer, which swaps the
 * listed texture names for their nightmare versions.
 */
using Jalreza.XNA;
using Jalreza.Core;

namespace BattlePillars.XNA
{
    public class BackgroundElementComponent:ElementComponent
    {
        /// <summary>
        /// Checked only in CreateSprite, so it must be set before sprites are created. Child
        /// elements are not given it.
        /// </summary>
        public bool Glitch = false;

        private BattlepillarsCamera _bpCamera;
        private CameraDistance _cameraDistance;
        private bool _nightmare;

        public BackgroundElementComponent(JalrezaGame game, CameraDistance cameraDistance, bool nightmare = false)
            : base(game)
        {
            _cameraDistance = cameraDistance;
            // The result is null if the camera is not a BattlepillarsCamera. Draw reads it for the
            // Far and Normal distances.
            _bpCamera = _camera as BattlepillarsCamera;
            _nightmare = nightmare;
        }

        /// <summary>
        /// Loads the child element from its file and gives it the same distance and nightmare flag,
        /// then registers it with both the state component and the child list.
        /// </summary>
        public override ElementComponent CreateChildElement(ChildElement childElement)
        {
            Element element = _binaryLoader.LoadElement(childElement.File);

            BackgroundElementComponent elementComponent = new BackgroundElementComponent(_game, _cameraDistance, _nightmare);
            elementComponent.Element = element;
            elementComponent.ChildElement = childElement;
            elementComponent.ParentElement = this;
            elementComponent.Setup();

            _stateComponent.Children.Add(elementComponent);
            _childElementComponents.Add(elementComponent);

            return elementComponent;
        }
        /// <summary>
        /// Glitch takes precedence over nightmare. Glitch sprites are built without the camera
        /// distance.
        /// </summary>
        public override SpriteComponent CreateSprite(Sprite sprite)
        {
            SpriteComponent spriteComponent;

            if (Glitch)
            {
                spriteComponent = new GlitchSpriteComponent(_game as BattlepillarsGame, sprite, this);
            }
            else if (_nightmare)
            {
                spriteComponent = new BackgroundSpriteComponent(_game, sprite, this, _cameraDistance);
                spriteComponent.TextureRenamer = NightmareBackground;
            }
            else
            {
                spriteComponent = new BackgroundSpriteComponent(_game, sprite, this, _cameraDistance);
            }

            spriteComponent.Setup();

            _stateComponent.Children.Add(spriteComponent);
            return spriteComponent;
        }

        public override void Draw()
        {
            if (!Enabled || _spriteBatch == null)
            {
                return;
            }

            // Far tests against the wider FarBounds and Normal against Bounds. Any other distance
            // draws with no bounds test.
            switch (_cameraDistance)
            {
                case CameraDistance.Far:
                    {
                        if (!_bpCamera.FarBounds.Intersects(_worldRectangle))
                        {
                            return;
                        }
                        break;
                    }
                case CameraDistance.Normal:
                    {
                        if (!_bpCamera.Bounds.Intersects(_worldRectangle))
                        {
                            return;
                        }
                        break;
                    }
            }

            if (_stateComponent != null && _stateComponent.Enabled)
            {
                _stateComponent.Draw();
            }
        }

        /// <summary>
        /// Each listed name maps to the same name with "_nightmare" appended. Any other name is
        /// returned unchanged, so unlisted textures keep their normal look.
        /// </summary>
        public string NightmareBackground(string texture)
        {
            switch(texture)
            {
                case ("background_garden_watercan"):
                    {
                        texture = "background_garden_watercan_nightmare";
                        break;
                    }
                case ("background_garden_soil"):
                    {
                        texture = "background_garden_soil_nightmare";
                        break;
                    }
                case ("background_garden_flower1"):
                    {
                        texture = "background_garden_flower1_nightmare";
                        break;
                    }
                case ("background_garden_flower2"):
                    {
                        texture = "background_garden_flower2_nightmare";
                        break;
                    }
                case ("background_garden_flower3"):
                    {
                        texture = "background_garden_flower3_nightmare";
                        break;
                    }
                case ("background_garden_leaf1"):
                    {
                        texture = "background_garden_leaf1_nightmare";
                        break;
                    }
                case ("background_garden_leaf2"):
                    {
                        texture = "background_garden_leaf2_nightmare";
                        break;
                    }
                case ("background_jungle_bird"):
                    {
                        texture = "background_jungle_bird_nightmare";
                        break;
                    }
                case ("background_jungle_plant1"):
                    {
                        texture = "background_jungle_plant1_nightmare";
                        break;
                    }
                case ("background_jungle_totem"):
                    {
                        texture = "background_jungle_totem_nightmare";
                        break;
                    }
                case ("background_spooky_cat"):
                    {
                        texture = "background_spooky_cat_nightmare";
                        break;
                    }
                case ("background_spooky_cateyes"):
                    {
                        texture = "background_spooky_cateyes_nightmare";
                        break;
                    }
                case ("background_spooky_leaf1"):
                    {
                        texture = "background_spooky_leaf1_nightmare";
                        break;
                    }
                case ("background_spooky_pumpkin"):
                    {
                        texture = "background_spooky_pumpkin_nightmare";
                        break;
                    }
                case ("background_spooky_tombstone"):
                    {
                        texture = "background_spooky_tombstone_nightmare";
                        break;
                    }
                case ("background_junk_bricks"):
                    {
                        texture = "background_junk_bricks_nightmare";
                        break;
                    }
                case ("background_junk_grassblade"):
                    {
                        texture = "background_junk_grassblade_nightmare";
                        break;
                    }
                case ("background_junk_grassblade2"):
                    {
                        texture = "background_junk_grassblade2_nightmare";
                        break;
                    }
                case ("background_junk_grassblade3"):
                    {
                        texture = "background_junk_grassblade3_nightmare";
                        break;
                    }
                case ("background_junk_tv"):
                    {
                        texture = "background_junk_tv_nightmare";
                        break;
                    }
                case ("background_robot_robohead"):
                    {
                        texture = "background_robot_robohead_nightmare";
                        break;
                    }
            }
            return texture;
        }
    }
}
