/*
 * Draws a minimap of the battlefield lane: battlepillars as trails of green or red dots, bosses as
 * heads and dot tails, and a "view" box that tracks the camera. Setup loads the dot textures and
 * sets the width to a fraction of the battlefield. Each Update rebuilds the dot position lists
 * from the battlefield units through ConvertToMinimapCoords and resizes and places the view box
 * from camera zoom and position. A press inside the minimap moves the camera. Draw paints the
 * lists built in the last Update, with the view box on top.
 */
using Jalreza.Core;
using Jalreza.XNA;
using Microsoft.Xna.Framework;
using Microsoft.Xna.Framework.Graphics;
using System;
using System.Collections.Generic;
using System.Linq;
using Screen = Jalreza.Core.Screen;

namespace BattlePillars.XNA
{
    public class MinimapComponent : ElementComponent
    {
        private BattlefieldGameState _battlefield;

        /// <summary>
        /// The "view" child is kept out of the normal child lists, so Update and Draw handle it
        /// themselves and it is painted after all dots.
        /// </summary>
        private ElementComponent _view;
        /// <summary>
        /// Camera's horizontal place as a fraction: 0 at the left limit, 1 at the right limit, 0.5
        /// when the whole field fits.
        /// </summary>
        public float ViewPosition;

        private Image _greenDot;
        private Rectangle _greenSourceBounds;
        private Image _redDot;
        private Rectangle _redSourceBounds;
        private Image _bossHead;
        private Rectangle _bossHeadSourceBounds;
        private Image _bossDot;
        private Rectangle _bossDotSourceBounds;

        /// <summary>
        /// Screen-unit distances are converted once and reused for dot layout every frame.
        /// </summary>
        private float ScreenUnit4 = new ScreenUnit(4);
        private float ScreenUnit5 = new ScreenUnit(5);
        private float ScreenUnit7 = new ScreenUnit(7);
        private float ScreenUnit11 = new ScreenUnit(11);
        private float ScreenUnit16 = new ScreenUnit(16);
        private float ScreenUnit20 = new ScreenUnit(20);
        private float ScreenUnit28 = new ScreenUnit(28);
        private float ScreenUnit38 = new ScreenUnit(38);
        private float ScreenUnit44 = new ScreenUnit(44);
        private float ScreenUnit88 = new ScreenUnit(88);

        /// <summary>
        /// Vertical offset added to each unit's Y before conversion.
        /// </summary>
        private float _laneStart = new ScreenUnit(680);

        private CameraControlComponent _cameraControl;

        private List<Vector2> _greenSegments;
        private List<Vector2> _redSegments;
        private List<Vector2> _bossHeads, _bossDots;
        /// <summary>
        /// Boss dots at or right of this x are skipped. It is set in CalculateRenderGeometry to 34
        /// units inside the right edge.
        /// </summary>
        private float _bossLimit;

        private float _sinMod;
        public MinimapComponent(JalrezaGame game, BattlefieldGameState battlefield)
            : base(game)
        {
            _battlefield = battlefield;

            _spriteBatch = game.Services.GetService<SpriteBatch>();

            // Sets the frequency of the dots' sine wobble. Dividing by Screen.Scale makes the wave
            // period grow with the screen, like the positions it is applied to.
            _sinMod = 0.4f / Screen.Scale;

            IgnoreParentScale = true;
        }

        public override void Setup()
        {
            base.Setup();

            _greenSegments = new List<Vector2>();
            _redSegments = new List<Vector2>();
            _bossHeads = new List<Vector2>();
            _bossDots = new List<Vector2>();

            _greenDot = _contentLoader.LoadTexture("minimapgreendot");
            _redDot= _contentLoader.LoadTexture("minimapreddot");
            _bossHead = _contentLoader.LoadTexture("minimapskulldot");
            _bossDot = _contentLoader.LoadTexture("minimapbossdot");

            // Each source rectangle is the sprite-sheet tile when the image is packed, otherwise
            // the whole texture; Draw uses it to cut out only that region.
            if (_greenDot.IsFromSpriteSheet)
            {
                _greenSourceBounds = new Rectangle(_greenDot.SpriteTile.X, _greenDot.SpriteTile.Y, _greenDot.SpriteTile.Width, _greenDot.SpriteTile.Height);
            }
            else
            {
                _greenSourceBounds = new Rectangle(0, 0, _greenDot.Texture.Width, _greenDot.Texture.Height);
            }

            if (_redDot.IsFromSpriteSheet)
            {
                _redSourceBounds = new Rectangle(_redDot.SpriteTile.X, _redDot.SpriteTile.Y, _redDot.SpriteTile.Width, _redDot.SpriteTile.Height);
            }
            else
            {
                _redSourceBounds = new Rectangle(0, 0, _redDot.Texture.Width, _redDot.Texture.Height);
            }

            if (_bossHead.IsFromSpriteSheet)
            {
                _bossHeadSourceBounds = new Rectangle(_bossHead.SpriteTile.X, _bossHead.SpriteTile.Y, _bossHead.SpriteTile.Width, _bossHead.SpriteTile.Height);
            }
            else
            {
                _bossHeadSourceBounds = new Rectangle(0, 0, _bossHead.Texture.Width, _bossHead.Texture.Height);
            }

            if (_bossDot.IsFromSpriteSheet)
            {
                _bossDotSourceBounds = new Rectangle(_bossDot.SpriteTile.X, _bossDot.SpriteTile.Y, _bossDot.SpriteTile.Width, _bossDot.SpriteTile.Height);
            }
            else
            {
                _bossDotSourceBounds = new Rectangle(0, 0, _bossDot.Texture.Width, _bossDot.Texture.Height);
            }

            // The minimap is 8% as wide as the battlefield.
            Width = _battlefield.Width * 0.08f;
        }

        public override ElementComponent CreateChildElement(ChildElement childElement)
        {
            Element childAsElement = _binaryLoader.LoadElement(childElement.File);
            ElementComponent childAsComponent = new ElementComponent(_game){ Element = childAsElement, ChildElement = childElement, ParentElement = this };
            childAsComponent.Setup();

           // Children of any other type are added to the normal lists, so the base class updates
           // and draws them.
           if (childElement.Type == "view")
            {
                _view = childAsComponent;
            }
            else
            {
                _stateComponent.Children.Add(childAsComponent);
                _childElementComponents.Add(childAsComponent);
            }

            return childAsComponent;
        }

        public override void CalculateRenderGeometry()
        {
            base.CalculateRenderGeometry();

            // Depends on WorldRectangle, so it is refreshed whenever geometry is recalculated.
            _bossLimit = WorldRectangle.Right - new ScreenUnit(34);
        }

        public override void Update()
        {
            if (_view != null && _cameraControl != null)
            {
                float currentZoom = _cameraControl.Zoom;
                float minZoom = _cameraControl.MinZoom;
                float maxZoom = _cameraControl.MaxZoom;

                // View width goes down linearly with zoom: Width at MinZoom and 88 units at
                // MaxZoom. For example, halfway zoom with Width 400 gives 0.5 × 312 + 88 = 244.
                _view.Width = (1 - (currentZoom - minZoom) / (maxZoom - minZoom)) * (Width - ScreenUnit88) + ScreenUnit88;

                // When the camera bounds span the whole field there is no room to scroll, so the
                // view is centred.
                if (_camera.Bounds.Width == _camera.MaxPosition.X)
                {
                    ViewPosition = 0.5f;
                }
                else
                {
                    // For example, with MaxPosition.X 2000 and bounds 1000: a centre at 500 gives
                    // cameraLeft 500 and minLeft 1000, so ViewPosition 0; a centre at 1500 gives
                    // 1.
                    float cameraLeft = _camera.MaxPosition.X / 2 - _camera.Center.X;
                    float minLeft = _camera.MaxPosition.X - _camera.Bounds.Width;

                    ViewPosition = 0.5f - cameraLeft / minLeft;
                }

                // The view slides across the space left over after its own width, in proportion to
                // ViewPosition.
                _view.Left = Left - Right + ViewPosition * (Width.Value - _view.WorldRectangle.Width);
            }
            else if (_cameraControl == null)
            {
                // The camera control is fetched lazily from the battlefield; until it is found,
                // the view box is not positioned.
                _cameraControl = _battlefield.CameraControl;
            }

            // All four lists are rebuilt every frame, so they only hold positions from the current
            // battlefield state.
            _greenSegments.Clear();
            _redSegments = new List<Vector2>();
            _bossHeads = new List<Vector2>();
            _bossDots = new List<Vector2>();

            Vector2 c;
            int numSegments;

            foreach (InfantryUnitComponent unit in _battlefield.Team1Units)
            {
                if (unit as BattlepillarComponent != null)
                {
                    // The trail starts 44 units behind the player pillar's face.
                    c = ConvertToMinimapCoords(new Vector2(unit.FaceX - ScreenUnit44, -_battlefield.Height + _laneStart + ((BattlepillarComponent)unit).Location.Y));

                    numSegments = ((BattlepillarComponent)unit).SegmentStats.Count;

                    for (int i = 0; i < numSegments; i++)
                    {
                        Vector2 seg = c;

                        // Player segments trail leftwards, 7 units apart per segment index.
                        seg.X -= i * ScreenUnit7;

                        seg.X -= _greenSourceBounds.Width / 2f;

                        // The first segment outside the inner bounds (20 units from the left, 28
                        // from the right) ends the trail, so the rest of that tail is dropped.
                        if (seg.X < _worldRectangle.Left + ScreenUnit20 || seg.X > _worldRectangle.Right - ScreenUnit28)
                        {
                            break;
                        }

                        seg.Y -= _greenSourceBounds.Height / 2f;
                        // Adds a vertical wobble along x with an amplitude of Screen.Scale.
                        seg.Y += (float)(Math.Sin(seg.X * _sinMod) * Screen.Scale);

                        _greenSegments.Add(seg);
                    }
                }
            }

            foreach (InfantryUnitComponent unit in _battlefield.Team2Units)
            {
                if (unit as BattlepillarComponent != null)
                {
                    // Enemy pillars start 44 units ahead of the face and trail rightwards,
                    // mirroring the player loop.
                    c = ConvertToMinimapCoords(new Vector2(unit.FaceX + ScreenUnit44, -_battlefield.Height + _laneStart + ((BattlepillarComponent)unit).Location.Y));

                    numSegments = ((BattlepillarComponent)unit).SegmentStats.Count;

                    for (int i = 0; i < numSegments; i++)
                    {
                        Vector2 seg = c;

                        seg.X += i * ScreenUnit7;

                        seg.X -= _redSourceBounds.Width / 2f;

                        if (seg.X < _worldRectangle.Left + ScreenUnit20 || seg.X > _worldRectangle.Right - ScreenUnit28)
                        {
                            break;
                        }

                        seg.Y -= _redSourceBounds.Height / 2f;
                        seg.Y += (float)(Math.Sin(seg.X * _sinMod) * Screen.Scale);

                        _redSegments.Add(seg);
                    }
                }
            }

            foreach (BossComponent boss in _battlefield.Bosses)
            {
                // Dead bosses leave no marker.
                if (!boss.Dead)
                {
                    c = ConvertToMinimapCoords(new Vector2(boss.FaceX, -_battlefield.Height + _laneStart + boss.Top));
                    if (boss is RobotTwinComponent)
                    {
                        // Twin robots get a single head, 4 units lower, with a faster and smaller
                        // wave than the dots: frequency 2 / Scale and amplitude Scale / 4.
                        c = ConvertToMinimapCoords(new Vector2(boss.FaceX, -_battlefield.Height + _laneStart + boss.Top + ScreenUnit4));
                        c.Y += (float)(Math.Sin(c.X * 2 / Screen.Scale) * Screen.Scale / 4);
                        _bossHeads.Add(c);
                    }
                    else if (boss is RobotFinalBossComponent)
                    {
                        c = ConvertToMinimapCoords(new Vector2(boss.FaceX, -_battlefield.Height + _laneStart + boss.Top));
                        // The final boss is shown only as dots. Four dots step right and down by
                        // (16,2), (11,5), (11,11) and (4,11) from the point 36 units below, and
                        // each is kept only left of _bossLimit.
                        c.Y += new ScreenUnit(36);

                        Vector2 d = new Vector2(c.X + ScreenUnit16, c.Y + new ScreenUnit(2));
                        if (d.X < _bossLimit)
                        {
                            _bossDots.Add(d);
                        }
                        d.X += ScreenUnit11;
                        d.Y += ScreenUnit5;
                        if (d.X < _bossLimit)
                        {
                            _bossDots.Add(d);
                        }
                        d.X += ScreenUnit11;
                        d.Y += ScreenUnit11;
                        if (d.X < _bossLimit)
                        {
                            _bossDots.Add(d);
                        }
                        d.X += ScreenUnit4;
                        d.Y += ScreenUnit11;
                        if (d.X < _bossLimit)
                        {
                            _bossDots.Add(d);
                        }

                        // The anchor dot itself is added without the limit check.
                        _bossDots.Add(c);
                    }
                    else
                    {
                        // Other bosses get a head 16 units higher and a tail of six dots to its
                        // right, 11 units apart from 15 to 70 units. The tail is added farthest
                        // first and clipped at _bossLimit.
                        c = ConvertToMinimapCoords(new Vector2(boss.FaceX, -_battlefield.Height + _laneStart + boss.Top - ScreenUnit16));

                        int numDots = 6;
                        for (int i = numDots; i > 0; i--)
                        {
                            float dx = c.X + i * ScreenUnit11 + ScreenUnit4;
                            if (dx < _bossLimit)
                            {
                                _bossDots.Add(new Vector2(dx, c.Y + (float)Math.Sin(dx * _sinMod) * Screen.Scale));
                            }
                        }

                        // The head is added after the dots and follows the same wave as the tail.
                        _bossHeads.Add(c + new Vector2(0, (float)Math.Sin(c.X * _sinMod) * Screen.Scale));
                    }
                }
            }

            if (_inputManager.Pressed)
            {
                Vector2 inputPosition = _inputManager.ScreenPosition;
                if (_worldRectangle.Contains(inputPosition))
                {
                    // Maps the press across the minimap to the camera's X range. For example, a
                    // press 238 units right of the left edge of a 400-unit minimap gives (238 −
                    // 38) / 400 = 0.5 × MaxPosition.X. Camera Y is kept.
                    _camera.SetCameraTopLeft(
                        new Vector2((inputPosition.X - _worldRectangle.Left - ScreenUnit38) / _worldRectangle.Width * _camera.MaxPosition.X,
                        _camera.Position.Y)
                        );
                }
            }

            if (_view != null)
            {
                // The view is updated after the camera may have moved this frame.
                _view.Update();
            }

            base.Update();
        }

        public override void Draw()
        {
            base.Draw();

            // Drawn in order green, red, boss dots, then boss heads, so heads overlap tails.
            for (int i = 0; i < _greenSegments.Count; i++)
            {
                _spriteBatch.Draw(_greenDot.Texture, _greenSegments[i], _greenSourceBounds, Color.White);
            }

            for (int i = 0; i < _redSegments.Count; i++)
            {
                _spriteBatch.Draw(_redDot.Texture, _redSegments[i], _redSourceBounds, Color.White);
            }

            for (int i = 0; i < _bossDots.Count; i++)
            {
                _spriteBatch.Draw(_bossDot.Texture, _bossDots[i], _bossDotSourceBounds, Color.White);
            }

            for (int i = 0; i < _bossHeads.Count; i++)
            {
                _spriteBatch.Draw(_bossHead.Texture, _bossHeads[i], _bossHeadSourceBounds, Color.White);
            }

            if (_view != null)
            {
                _view.Draw();
            }
        }

        private Vector2 ConvertToMinimapCoords(Vector2 coords)
        {
            // Scales battlefield X into the minimap width minus 16 units, starting 4 units in. Y
            // is scaled against the screen height into the minimap height, 5 units down from its
            // top.
            return new Vector2()
            {
                X = (coords.X / (_battlefield.Width)) * (_worldRectangle.Width - ScreenUnit16) + _worldRectangle.Left + ScreenUnit4,
                Y = (coords.Y / Screen.Height) * _worldRectangle.Height + _worldRectangle.Y + ScreenUnit5
            };
        }
    }
}
