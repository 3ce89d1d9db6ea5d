/*
 * Keeps a pool of reusable zone components for each zone type and hands out a free one when a zone
 * is spawned. Setup preloads ten instances for each type the battlefield reports as required,
 * skipping Poop, which gets its own pool of 25 on every Setup; preloaded instances share one
 * loaded element per type. SpawnZone asks GetFirstDisabledZone for a disabled instance. A pool
 * with none free grows up to 150 entries, fading out its oldest active zone once it is past 100,
 * and at the cap recycles its longest-lived zone. A type with no pool gets no zone, and the spawn
 * does nothing.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using Jalreza.Core;
using Jalreza.Core.Conversion;
using Jalreza.XNA;
using Microsoft.Xna.Framework;

namespace BattlePillars.XNA
{
    public class ZoneManager : BaseGameComponent
    {
        private BinaryLoader _binaryLoader;
        private BattlefieldGameState _battlefield;
        private List<ZoneType> _requiredZones;
        /// <summary>
        /// One pool per zone type; an instance is free while its Enabled is false.
        /// </summary>
        private Dictionary<ZoneType, List<ZoneComponent>> _zoneTypeLists;

        public ZoneManager(BattlepillarsGame game, BattlefieldGameState battlefield) : base(game) {
            _battlefield = battlefield;
            _requiredZones = battlefield.GetRequiredZones();
            _zoneTypeLists = new Dictionary<ZoneType, List<ZoneComponent>>();
        }

        public override void Setup() {
            base.Setup();

            _binaryLoader = _game.Services.GetService<BinaryLoader>();

            foreach (var r in _requiredZones) {
                // Skipped because the Poop pool is built below; Dictionary.Add would throw on a
                // second Poop entry, and would also throw if the required list held any type
                // twice.
                if (r == ZoneType.Poop) continue;
                var zoneList = new List<ZoneComponent>();
                var element = NewZoneElement(r);
                for (int i = 0; i < 10; i++) {
                    ZoneComponent zone;                    
                    // The three swarm levels share SwarmComponent and differ only in the element
                    // loaded for them.
                    switch (r) {
                        case ZoneType.Raygun:
                            zone = new ZoneComponent(_game as BattlepillarsGame, _battlefield) {
                                Element = element
                            };
                            break;
                        case ZoneType.Swarm_LV1:
                        case ZoneType.Swarm_LV2:
                        case ZoneType.Swarm_LV3:
                            zone = new SwarmComponent(_game as BattlepillarsGame, _battlefield);
                            break;
                        case ZoneType.Mines:
                            zone = new MineComponent(_game as BattlepillarsGame, _battlefield);
                            break;
                        case ZoneType.Poop:
                            zone = new ZonePoopComponent(_game as BattlepillarsGame, _battlefield);
                            break;
                        default:
                            zone = new ZoneComponent(_game as BattlepillarsGame, _battlefield);
                            break;
                    }
                    zone.Element = element;
                    zone.Setup();
                    zoneList.Add(zone);
                }
                _zoneTypeLists.Add(r, zoneList);
            }
            {
                // Always built, whether or not Poop was listed as required.
                var zoneList = new List<ZoneComponent>();
                {
                    var element = NewZoneElement(ZoneType.Poop);
                    {
                        for (int i = 0; i < 25; i++) {
                            var zone = new ZonePoopComponent(_game as BattlepillarsGame, _battlefield) {
                                Element = element
                            };
                            zone.Setup();
                            zoneList.Add(zone);
                        }
                        _zoneTypeLists.Add(ZoneType.Poop, zoneList);
                    }
                }
            }
        }

        /// <summary>
        /// Most types map to explicit element names; any other type uses "zone_" plus its
        /// lowercased enum name, so Mines loads "zone_mines".
        /// </summary>
        private Jalreza.Core.Element NewZoneElement(ZoneType zoneType) {
            switch(zoneType) {
                case ZoneType.Raygun:
                    return _binaryLoader.LoadElement("raygun");
                case ZoneType.Swarm_LV1:                    
                    return _binaryLoader.LoadElement("swarm_lv1");
                case ZoneType.Swarm_LV2:
                    return _binaryLoader.LoadElement("swarm_lv2");
                case ZoneType.Swarm_LV3:
                    return _binaryLoader.LoadElement("swarm_lv3");
                case ZoneType.Lightning:
                    return _binaryLoader.LoadElement("boss_lightning");
                case ZoneType.Beam:
                    return _binaryLoader.LoadElement("zone_bosslazer");
                case ZoneType.FinalBeam:
                    return _binaryLoader.LoadElement("zone_bosslazer3");
                default:
                    return _binaryLoader.LoadElement("zone_"+zoneType.ToString().ToLower());
            }

        }

        private ZoneComponent GetFirstDisabledZone(ZoneType zoneType) {
            ZoneComponent zone = null;            
            List<ZoneComponent> zoneList;

            if(_zoneTypeLists.TryGetValue(zoneType, out zoneList)) {
                // Takes the first disabled instance in pool order.
                zone = zoneList.Find(e => { return e.Enabled == false; });
                if (zone == null) { // if there is no zone available, make a new one
                    if (zoneList.Count < 150) {
                        // From 101 to 149 entries, the oldest zone that is not already recycling
                        // starts fading, and a new zone is still created and returned.
                        if (zoneList.Count > 100) {
                            zoneList.Where(z => { return !z.Recycling;  }).OrderByDescending(z => z.TimeExtant).FirstOrDefault().FadeAndRemove();
                        }
                        switch (zoneType) {
                            case ZoneType.Raygun:
                                zone = new ZoneComponent(_game as BattlepillarsGame, _battlefield);
                                break;
                            case ZoneType.Swarm_LV1:
                            case ZoneType.Swarm_LV2:
                            case ZoneType.Swarm_LV3:
                                zone = new SwarmComponent(_game as BattlepillarsGame, _battlefield);
                                break;
                            case ZoneType.Mines:
                                zone = new MineComponent(_game as BattlepillarsGame, _battlefield);
                                break;
                            case ZoneType.Poop:
                                zone = new ZonePoopComponent(_game as BattlepillarsGame, _battlefield);
                                break;
                            default:
                                zone = new ZoneComponent(_game as BattlepillarsGame, _battlefield);
                                break;
                        }
                        // Instances added on demand load their own element rather than sharing the
                        // preloaded one.
                        zone.Element = NewZoneElement(zoneType);
                        zone.Setup();
                        zoneList.Add(zone);
                    }
                    else { // if the limit for that zone type is reached, get the one that has existed longest and recycle it
                        // At 150 entries the zone with the largest TimeExtant is recycled and
                        // handed out again, even if it is still active.
                        zone = zoneList.OrderByDescending(z => z.TimeExtant).FirstOrDefault();
                        zone.Recycle();
                    }
                }
            }

            return zone;
        }        

        /// <summary>
        /// Spawns nothing when the type has no pool, since GetFirstDisabledZone then returns null.
        /// </summary>
        public void SpawnZone(Vector2 position, ZoneStats stats, Team team, int drawOrder=0, bool flip=false) {
            var zone = GetFirstDisabledZone(stats.Type);
            if(zone != null) {
                zone.Spawn(position, stats, team, drawOrder, flip);               
            }
        }
    }
}
