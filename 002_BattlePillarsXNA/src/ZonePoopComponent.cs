/*
 * Replaces sound handling for the poop zone: any animation sound starting with "birdplop"
 * (case-insensitive) becomes a random numbered variant from 1 to 4, and any other sound plays
 * unchanged at the zone's centre. The handler is attached again after each state change the base
 * class applies.
 */
using System;
using Microsoft.Xna.Framework;
using Microsoft.Xna.Framework.Graphics;
using Jalreza.Core;
using Jalreza.Core.Conversion;
using Jalreza.XNA;

namespace BattlePillars.XNA
{
    public class ZonePoopComponent : ZoneComponent
    {
        public ZonePoopComponent(JalrezaGame game, BattlefieldGameState battlefield) : base(game, battlefield) {
        }

        protected override void ApplyNewState() {
            base.ApplyNewState();

            _stateComponent.ExternalEventHandler = PoopSound;
        }
                
        public void PoopSound(Event e) {
            if (e.Name == "sound") {
                string sound = e.Parameter;
                if (sound.StartsWith("birdplop", StringComparison.OrdinalIgnoreCase)) {
                    sound = "birdplop" + _random.Next(1, 5);
                }
                _soundManager.PlaySound(sound, Center);
            }
        }
    }
}
