namespace Heroes2 {
    using System;
    using System.Collections.Generic;
    using System.IO;
    using System.Text;
    using Heroes2.Engine;
    using Heroes2.Tools;
    using UnityEngine;
    using Object = System.Object;

    /// <summary>
    /// Every member except LoadFNT is static, so all callers share the same two caches, the same
    /// lock and the same random generator, whichever instance they hold, if any.
    /// </summary>
    public class Agg {
        /// <summary>
        /// Maps a texture name such as font0033 to its converted texture. GetICN fills it one
        /// source file at a time with every texture the conversion returns, so a single miss can
        /// serve many later indices of the same IcnType.
        /// </summary>
        private static IDictionary<string, Texture2DWithHeader> _icnCache = new Dictionary<string, Texture2DWithHeader>();
        /// <summary>
        /// One lock object guards the fill of both _icnCache and _wavCache. While one thread
        /// converts an image file, another thread loading a sound waits, and the reverse.
        /// </summary>
        private static Object _sync = new Object();
        // One generator for all pickups: generators seeded from the clock close together repeat.
        private static System.Random _random = new System.Random();

        /// <summary>
        /// Holds audio clips keyed by sound id. GetWAV adds a clip only after finding its source
        /// file, so a sound whose file is missing never gets an entry.
        /// </summary>
        private static IDictionary<M82, AudioClip> _wavCache = new Dictionary<M82, AudioClip>();

        public void LoadFNT() {
            var graphicsCharacters =
                "!\"#$%&'()*+,-./0123456789:;<=>?@ABCDEFGHIJKLMNOPQRSTUVWXYZ[\\]^_`abcdefghijklmnopqrstuvwxyz{|}~";
        }

        /// <summary>
        /// Returns the portrait icon set for a hero. The heroes from LORDKILBURN to JARKONAS map to
        /// PORT0000 through PORT0070 in the listed order, and any hero value without a case yields
        /// IcnType.UNKNOWN. The result is only a type; GetICN needs it together with an index to
        /// produce a texture.
        /// </summary>
        public static IcnType PORTxxxx(HeroNames heroId) {
            switch (heroId) {
                case HeroNames.LORDKILBURN:
                    return IcnType.PORT0000;
                case HeroNames.SIRGALLANTH:
                    return IcnType.PORT0001;
                case HeroNames.ECTOR:
                    return IcnType.PORT0002;
                case HeroNames.GVENNETH:
                    return IcnType.PORT0003;
                case HeroNames.TYRO:
                    return IcnType.PORT0004;
                case HeroNames.AMBROSE:
                    return IcnType.PORT0005;
                case HeroNames.RUBY:
                    return IcnType.PORT0006;
                case HeroNames.MAXIMUS:
                    return IcnType.PORT0007;
                case HeroNames.DIMITRY:
                    return IcnType.PORT0008;
                case HeroNames.THUNDAX:
                    return IcnType.PORT0009;
                case HeroNames.FINEOUS:
                    return IcnType.PORT0010;
                case HeroNames.JOJOSH:
                    return IcnType.PORT0011;
                case HeroNames.CRAGHACK:
                    return IcnType.PORT0012;
                case HeroNames.JEZEBEL:
                    return IcnType.PORT0013;
                case HeroNames.JACLYN:
                    return IcnType.PORT0014;
                case HeroNames.ERGON:
                    return IcnType.PORT0015;
                case HeroNames.TSABU:
                    return IcnType.PORT0016;
                case HeroNames.ATLAS:
                    return IcnType.PORT0017;
                case HeroNames.ASTRA:
                    return IcnType.PORT0018;
                case HeroNames.NATASHA:
                    return IcnType.PORT0019;
                case HeroNames.TROYAN:
                    return IcnType.PORT0020;
                case HeroNames.VATAWNA:
                    return IcnType.PORT0021;
                case HeroNames.REBECCA:
                    return IcnType.PORT0022;
                case HeroNames.GEM:
                    return IcnType.PORT0023;
                case HeroNames.ARIEL:
                    return IcnType.PORT0024;
                case HeroNames.CARLAWN:
                    return IcnType.PORT0025;
                case HeroNames.LUNA:
                    return IcnType.PORT0026;
                case HeroNames.ARIE:
                    return IcnType.PORT0027;
                case HeroNames.ALAMAR:
                    return IcnType.PORT0028;
                case HeroNames.VESPER:
                    return IcnType.PORT0029;
                case HeroNames.CRODO:
                    return IcnType.PORT0030;
                case HeroNames.BAROK:
                    return IcnType.PORT0031;
                case HeroNames.KASTORE:
                    return IcnType.PORT0032;
                case HeroNames.AGAR:
                    return IcnType.PORT0033;
                case HeroNames.FALAGAR:
                    return IcnType.PORT0034;
                case HeroNames.WRATHMONT:
                    return IcnType.PORT0035;
                case HeroNames.MYRA:
                    return IcnType.PORT0036;
                case HeroNames.FLINT:
                    return IcnType.PORT0037;
                case HeroNames.DAWN:
                    return IcnType.PORT0038;
                case HeroNames.HALON:
                    return IcnType.PORT0039;
                case HeroNames.MYRINI:
                    return IcnType.PORT0040;
                case HeroNames.WILFREY:
                    return IcnType.PORT0041;
                case HeroNames.SARAKIN:
                    return IcnType.PORT0042;
                case HeroNames.KALINDRA:
                    return IcnType.PORT0043;
                case HeroNames.MANDIGAL:
                    return IcnType.PORT0044;
                case HeroNames.ZOM:
                    return IcnType.PORT0045;
                case HeroNames.DARLANA:
                    return IcnType.PORT0046;
                case HeroNames.ZAM:
                    return IcnType.PORT0047;
                case HeroNames.RANLOO:
                    return IcnType.PORT0048;
                case HeroNames.CHARITY:
                    return IcnType.PORT0049;
                case HeroNames.RIALDO:
                    return IcnType.PORT0050;
                case HeroNames.ROXANA:
                    return IcnType.PORT0051;
                case HeroNames.SANDRO:
                    return IcnType.PORT0052;
                case HeroNames.CELIA:
                    return IcnType.PORT0053;
                case HeroNames.ROLAND:
                    return IcnType.PORT0054;
                case HeroNames.CORLAGON:
                    return IcnType.PORT0055;
                case HeroNames.ELIZA:
                    return IcnType.PORT0056;
                case HeroNames.ARCHIBALD:
                    return IcnType.PORT0057;
                case HeroNames.HALTON:
                    return IcnType.PORT0058;
                case HeroNames.BAX:
                    return IcnType.PORT0059;
                case HeroNames.SOLMYR:
                    return IcnType.PORT0060;
                case HeroNames.DAINWIN:
                    return IcnType.PORT0061;
                case HeroNames.MOG:
                    return IcnType.PORT0062;
                case HeroNames.UNCLEIVAN:
                    return IcnType.PORT0063;
                case HeroNames.JOSEPH:
                    return IcnType.PORT0064;
                case HeroNames.GALLAVANT:
                    return IcnType.PORT0065;
                case HeroNames.ELDERIAN:
                    return IcnType.PORT0066;
                case HeroNames.CEALLACH:
                    return IcnType.PORT0067;
                case HeroNames.DRAKONIA:
                    return IcnType.PORT0068;
                case HeroNames.MARTINE:
                    return IcnType.PORT0069;
                case HeroNames.JARKONAS:
                    return IcnType.PORT0070;
                case HeroNames.SANDYSANDY:
                    // This last case gets no number of its own. It reuses PORT0059, the same
                    // portrait returned for BAX.
                    return IcnType.PORT0059;
            }

            return IcnType.UNKNOWN;
        }
        /// <summary>
        /// Finds the glyph texture for a character code. Glyphs are indexed from code 32, so 'A'
        /// (65) becomes index 33 and, in the FONT set, the cache name font0033. BIG and YELLOW_BIG
        /// both read FONT, and SMALL and YELLOW_SMALL both read SMALFONT, so the yellow sizes
        /// return the same textures as the plain ones here.
        /// </summary>
        public static Texture2DWithHeader GetLetter(Int32 character, FontSize ft) {
            switch (ft) {
                case FontSize.YELLOW_BIG: return GetICN(IcnType.FONT, character - 32);
                case FontSize.YELLOW_SMALL: return GetICN(IcnType.SMALFONT, character - 32);
                case FontSize.BIG: return GetICN(IcnType.FONT, character - 32);
                case FontSize.SMALL: return GetICN(IcnType.SMALFONT, character - 32);
            }

            // Any FontSize without a case above falls back to the small font. A code below 32
            // gives a negative index: 31 gives -1, which pads to smalfont00-1.
            return GetICN(IcnType.SMALFONT, character - 32);
        }

        /// <summary>
        /// Returns one frame of an icon set by index, converting the set's whole file into textures
        /// on the first request that misses the cache. The lookup at the end uses the name built
        /// below. If the file is absent, or its conversion yields no texture with exactly that
        /// name, that final indexer raises KeyNotFoundException.
        /// </summary>
        public static Texture2DWithHeader GetICN(IcnType type, Int32 index) {
            // Builds the key from the lower-cased enum name and the index padded on the left with
            // zeros to four characters. FONT with index 5 gives font0005, and an index of 10000 or
            // more keeps all its digits, for example font10000.
            String name = type.ToString().ToLower() + (index + String.Empty).PadLeft(4, '0');

            // Names that are already cached skip the lock entirely.
            if (!_icnCache.ContainsKey(name)) {
                lock (_sync) {
                    // The name is checked again inside the lock because another thread may have
                    // filled it while this one waited. Without this check the same file would be
                    // converted twice.
                    if (!_icnCache.ContainsKey(name)) {
                        // The source file is looked for directly under persistentDataPath, under
                        // the name that Icn.MapToFile gives for this type.
                        string file = Path.Combine(Application.persistentDataPath, Icn.MapToFile[type]);
                        if (File.Exists(file)) {
                            Icn2Img icn = new Icn2Img {OutputAssets = false};
                            var list = icn.Convert(type, file, Application.persistentDataPath);
                            // Every returned texture is stored under its own Texture.name, not
                            // just the requested one, so other indices of this set are later
                            // served without another conversion. A name that is already present is
                            // overwritten.
                            foreach (var texture2DWithHeader in list) {
                                _icnCache[texture2DWithHeader.Texture.name] = texture2DWithHeader;
                            }
                        }
                    }
                }
            }

            // This read happens outside the lock. The entry exists only if this call or an earlier
            // one stored a texture under exactly this name.
            return _icnCache[name];
        }

        /// <summary>
        /// Plays a sound effect. Loading the clip and playing it both happen inside the delegate
        /// passed to PendingScreenUpdates.PendingUpdate, using the audio source of the
        /// BaseGameBehavior that the delegate receives, rather than directly in this method.
        /// </summary>
        public static void PlaySound(M82 m82) {
            PendingScreenUpdates.PendingUpdate(
                delegate(BaseGameBehavior ui) {
                    AudioClip clip = GetWAV(m82);
                    // WWW can hand back a clip that has not finished loading. In that case this
                    // request plays nothing and is not retried, but the clip stays cached, so a
                    // later request for the same sound may find it Loaded. A sound whose file is
                    // missing makes GetWAV throw inside the delegate instead.
                    if (clip.loadState == AudioDataLoadState.Loaded) {
                        ui.audio.PlayOneShot(clip);
                    }
                });
        }

        public static void PlayMusic(Music mus, Boolean loop) { }

        /// <summary>
        /// Plays the footstep sound for a ground type and does nothing for grounds that
        /// GetWalkSound leaves at UNKNOWN.
        /// </summary>
        public static void PlayWalkSound(GroundType ground) {
            M82 walk = GetWalkSound(ground);
            if (walk != M82.UNKNOWN) {
                PlaySound(walk);
            }
        }

        /// <summary>
        /// Chooses a footstep sound by ground type. Ground types without a case keep the initial
        /// UNKNOWN, which PlayWalkSound treats as silence.
        /// </summary>
        public static M82 GetWalkSound(GroundType ground) {
            M82 walk = M82.UNKNOWN;
            // Step is fixed at 1 here, so each case takes the first option of its conditional:
            // GRASS gives WSND01 and LAVA gives WSND04. A step of 2 would pick the WSND1x sound,
            // and any other value the WSND2x one.
            Int32 step = 1;
            switch (ground) {
                case GroundType.WATER: walk = step == 1 ? M82.WSND00 : step == 2 ? M82.WSND10 : M82.WSND20; break;
                case GroundType.GRASS: walk = step == 1 ? M82.WSND01 : step == 2 ? M82.WSND11 : M82.WSND21; break;
                case GroundType.WASTELAND: walk = step == 1 ? M82.WSND02 : step == 2 ? M82.WSND12 : M82.WSND22; break;
                case GroundType.SWAMP: 
                // SWAMP falls through to BEACH, so both share WSND03 and its variants.
                case GroundType.BEACH: walk = step == 1 ? M82.WSND03 : step == 2 ? M82.WSND13 : M82.WSND23; break;
                case GroundType.LAVA: walk = step == 1 ? M82.WSND04 : step == 2 ? M82.WSND14 : M82.WSND24; break;
                case GroundType.DESERT: 
                // DESERT likewise shares the SNOW sounds, which is WSND05 at step 1.
                case GroundType.SNOW: walk = step == 1 ? M82.WSND05 : step == 2 ? M82.WSND15 : M82.WSND25; break;
                case GroundType.DIRT: walk = step == 1 ? M82.WSND06 : step == 2 ? M82.WSND16 : M82.WSND26; break;
            }

            return walk;
        }

        /// <summary>
        /// Plays one of the seven pickup sounds, chosen uniformly from the shared generator,
        /// through the same deferred PlaySound path as every other effect.
        /// </summary>
        public static void PlayPickupSound() {
            M82 pickup = M82.UNKNOWN;
            // The upper bound of Next is exclusive, so index is 1 to 7 and each of the seven pickup
            // sounds can be chosen.
            Int32 index = _random.Next(1, 8);
            // Turns the drawn number into the matching id, so 3 becomes PICKUP03.
            switch (index) {
                case 1: pickup = M82.PICKUP01; break;
                case 2: pickup = M82.PICKUP02; break;
                case 3: pickup = M82.PICKUP03; break;
                case 4: pickup = M82.PICKUP04; break;
                case 5: pickup = M82.PICKUP05; break;
                case 6: pickup = M82.PICKUP06; break;
                case 7: pickup = M82.PICKUP07; break;
                default: return;
            }
            PlaySound(pickup);
        }

        /// <summary>
        /// Returns the cached clip for a sound id, loading it on the first request. GetString
        /// supplies the file name, which is looked for directly under persistentDataPath. If that
        /// file is absent nothing is cached, and the lookup on the last line throws
        /// KeyNotFoundException on this request and on every later one.
        /// </summary>
        public static AudioClip GetWAV(M82 m82) {
            // Ids that are already cached skip the lock. The second check inside the lock keeps
            // two threads that both missed from loading the same file twice.
            if (!_wavCache.ContainsKey(m82)) {
                lock (_sync) {
                    if (!_wavCache.ContainsKey(m82)) {
                        string file = Path.Combine(Application.persistentDataPath, GetString(m82));
                        if (File.Exists(file)) {
                            // LoadWAV may first write a WAV file beside the source. All of that
                            // runs while _sync is held, so icon conversion on other threads waits
                            // until it finishes.
                            _wavCache[m82] = LoadWAV(m82, file);
                        }
                    }
                }
            }

            // This read also happens outside the lock. An entry exists only if this call or an
            // earlier one found the file.
            return _wavCache[m82];
        }

        /// <summary>
        /// Maps a sound id to the name of its source file: the id's text followed by .82M, so
        /// WSND01 gives WSND01.82M. GetWAV uses the name for its existence check, and LoadWAV
        /// derives the name of the WAV copy from it.
        /// </summary>
        private static String GetString(M82 type) {
            switch (type) {
                case M82.AELMATTK:
                    return "AELMATTK.82M";
                case M82.AELMKILL:
                    return "AELMKILL.82M";
                case M82.AELMMOVE:
                    return "AELMMOVE.82M";
                case M82.AELMWNCE:
                    return "AELMWNCE.82M";
                case M82.ANTIMAGK:
                    return "ANTIMAGK.82M";
                case M82.ARCHATTK:
                    return "ARCHATTK.82M";
                case M82.ARCHKILL:
                    return "ARCHKILL.82M";
                case M82.ARCHMOVE:
                    return "ARCHMOVE.82M";
                case M82.ARCHSHOT:
                    return "ARCHSHOT.82M";
                case M82.ARCHWNCE:
                    return "ARCHWNCE.82M";
                case M82.ARMGEDN:
                    return "ARMGEDN.82M";
                case M82.BADLUCK:
                    return "BADLUCK.82M";
                case M82.BADMRLE:
                    return "BADMRLE.82M";
                case M82.BERZERK:
                    return "BERZERK.82M";
                case M82.BLESS:
                    return "BLESS.82M";
                case M82.BLIND:
                    return "BLIND.82M";
                case M82.BLOODLUS:
                    return "BLOODLUS.82M";
                case M82.BOARATTK:
                    return "BOARATTK.82M";
                case M82.BOARKILL:
                    return "BOARKILL.82M";
                case M82.BOARMOVE:
                    return "BOARMOVE.82M";
                case M82.BOARWNCE:
                    return "BOARWNCE.82M";
                case M82.BONEATTK:
                    return "BONEATTK.82M";
                case M82.BONEKILL:
                    return "BONEKILL.82M";
                case M82.BONEMOVE:
                    return "BONEMOVE.82M";
                case M82.BONEWNCE:
                    return "BONEWNCE.82M";
                case M82.BUILDTWN:
                    return "BUILDTWN.82M";
                case M82.CATSND00:
                    return "CATSND00.82M";
                case M82.CATSND02:
                    return "CATSND02.82M";
                case M82.CAVLATTK:
                    return "CAVLATTK.82M";
                case M82.CAVLKILL:
                    return "CAVLKILL.82M";
                case M82.CAVLMOVE:
                    return "CAVLMOVE.82M";
                case M82.CAVLWNCE:
                    return "CAVLWNCE.82M";
                case M82.CHAINLTE:
                    return "CHAINLTE.82M";
                case M82.CNTRATTK:
                    return "CNTRATTK.82M";
                case M82.CNTRKILL:
                    return "CNTRKILL.82M";
                case M82.CNTRMOVE:
                    return "CNTRMOVE.82M";
                case M82.CNTRSHOT:
                    return "CNTRSHOT.82M";
                case M82.CNTRWNCE:
                    return "CNTRWNCE.82M";
                case M82.COLDRAY:
                    return "COLDRAY.82M";
                case M82.COLDRING:
                    return "COLDRING.82M";
                case M82.CURE:
                    return "CURE.82M";
                case M82.CURSE:
                    return "CURSE.82M";
                case M82.CYCLATTK:
                    return "CYCLATTK.82M";
                case M82.CYCLKILL:
                    return "CYCLKILL.82M";
                case M82.CYCLMOVE:
                    return "CYCLMOVE.82M";
                case M82.CYCLWNCE:
                    return "CYCLWNCE.82M";
                case M82.DIGSOUND:
                    return "DIGSOUND.82M";
                case M82.DIPMAGK:
                    return "DIPMAGK.82M";
                case M82.DISRUPTR:
                    return "DISRUPTR.82M";
                case M82.DRAWBRG:
                    return "DRAWBRG.82M";
                case M82.DRGNATTK:
                    return "DRGNATTK.82M";
                case M82.DRGNKILL:
                    return "DRGNKILL.82M";
                case M82.DRGNMOVE:
                    return "DRGNMOVE.82M";
                case M82.DRGNSLAY:
                    return "DRGNSLAY.82M";
                case M82.DRGNWNCE:
                    return "DRGNWNCE.82M";
                case M82.DRUIATTK:
                    return "DRUIATTK.82M";
                case M82.DRUIKILL:
                    return "DRUIKILL.82M";
                case M82.DRUIMOVE:
                    return "DRUIMOVE.82M";
                case M82.DRUISHOT:
                    return "DRUISHOT.82M";
                case M82.DRUIWNCE:
                    return "DRUIWNCE.82M";
                case M82.DWRFATTK:
                    return "DWRFATTK.82M";
                case M82.DWRFKILL:
                    return "DWRFKILL.82M";
                case M82.DWRFMOVE:
                    return "DWRFMOVE.82M";
                case M82.DWRFWNCE:
                    return "DWRFWNCE.82M";
                case M82.EELMATTK:
                    return "EELMATTK.82M";
                case M82.EELMKILL:
                    return "EELMKILL.82M";
                case M82.EELMMOVE:
                    return "EELMMOVE.82M";
                case M82.EELMWNCE:
                    return "EELMWNCE.82M";
                case M82.ELF_ATTK:
                    return "ELF_ATTK.82M";
                case M82.ELF_KILL:
                    return "ELF_KILL.82M";
                case M82.ELF_MOVE:
                    return "ELF_MOVE.82M";
                case M82.ELF_SHOT:
                    return "ELF_SHOT.82M";
                case M82.ELF_WNCE:
                    return "ELF_WNCE.82M";
                case M82.ERTHQUAK:
                    return "ERTHQUAK.82M";
                case M82.EXPERNCE:
                    return "EXPERNCE.82M";
                case M82.FELMATTK:
                    return "FELMATTK.82M";
                case M82.FELMKILL:
                    return "FELMKILL.82M";
                case M82.FELMMOVE:
                    return "FELMMOVE.82M";
                case M82.FELMWNCE:
                    return "FELMWNCE.82M";
                case M82.FIREBALL:
                    return "FIREBALL.82M";
                case M82.GARGATTK:
                    return "GARGATTK.82M";
                case M82.GARGKILL:
                    return "GARGKILL.82M";
                case M82.GARGMOVE:
                    return "GARGMOVE.82M";
                case M82.GARGWNCE:
                    return "GARGWNCE.82M";
                case M82.GBLNATTK:
                    return "GBLNATTK.82M";
                case M82.GBLNKILL:
                    return "GBLNKILL.82M";
                case M82.GBLNMOVE:
                    return "GBLNMOVE.82M";
                case M82.GBLNWNCE:
                    return "GBLNWNCE.82M";
                case M82.GENIATTK:
                    return "GENIATTK.82M";
                case M82.GENIKILL:
                    return "GENIKILL.82M";
                case M82.GENIMOVE:
                    return "GENIMOVE.82M";
                case M82.GENIWNCE:
                    return "GENIWNCE.82M";
                case M82.GHSTATTK:
                    return "GHSTATTK.82M";
                case M82.GHSTKILL:
                    return "GHSTKILL.82M";
                case M82.GHSTMOVE:
                    return "GHSTMOVE.82M";
                case M82.GHSTWNCE:
                    return "GHSTWNCE.82M";
                case M82.GOLMATTK:
                    return "GOLMATTK.82M";
                case M82.GOLMKILL:
                    return "GOLMKILL.82M";
                case M82.GOLMMOVE:
                    return "GOLMMOVE.82M";
                case M82.GOLMWNCE:
                    return "GOLMWNCE.82M";
                case M82.GOODLUCK:
                    return "GOODLUCK.82M";
                case M82.GOODMRLE:
                    return "GOODMRLE.82M";
                case M82.GRIFATTK:
                    return "GRIFATTK.82M";
                case M82.GRIFKILL:
                    return "GRIFKILL.82M";
                case M82.GRIFMOVE:
                    return "GRIFMOVE.82M";
                case M82.GRIFWNCE:
                    return "GRIFWNCE.82M";
                case M82.H2MINE:
                    return "H2MINE.82M";
                case M82.HALFATTK:
                    return "HALFATTK.82M";
                case M82.HALFKILL:
                    return "HALFKILL.82M";
                case M82.HALFMOVE:
                    return "HALFMOVE.82M";
                case M82.HALFSHOT:
                    return "HALFSHOT.82M";
                case M82.HALFWNCE:
                    return "HALFWNCE.82M";
                case M82.HASTE:
                    return "HASTE.82M";
                case M82.HYDRATTK:
                    return "HYDRATTK.82M";
                case M82.HYDRKILL:
                    return "HYDRKILL.82M";
                case M82.HYDRMOVE:
                    return "HYDRMOVE.82M";
                case M82.HYDRWNCE:
                    return "HYDRWNCE.82M";
                case M82.HYPNOTIZ:
                    return "HYPNOTIZ.82M";
                case M82.KEEPSHOT:
                    return "KEEPSHOT.82M";
                case M82.KILLFADE:
                    return "KILLFADE.82M";
                case M82.LICHATTK:
                    return "LICHATTK.82M";
                case M82.LICHEXPL:
                    return "LICHEXPL.82M";
                case M82.LICHKILL:
                    return "LICHKILL.82M";
                case M82.LICHMOVE:
                    return "LICHMOVE.82M";
                case M82.LICHSHOT:
                    return "LICHSHOT.82M";
                case M82.LICHWNCE:
                    return "LICHWNCE.82M";
                case M82.LIGHTBLT:
                    return "LIGHTBLT.82M";
                case M82.LOOP0000:
                    return "LOOP0000.82M";
                case M82.LOOP0001:
                    return "LOOP0001.82M";
                case M82.LOOP0002:
                    return "LOOP0002.82M";
                case M82.LOOP0003:
                    return "LOOP0003.82M";
                case M82.LOOP0004:
                    return "LOOP0004.82M";
                case M82.LOOP0005:
                    return "LOOP0005.82M";
                case M82.LOOP0006:
                    return "LOOP0006.82M";
                case M82.LOOP0007:
                    return "LOOP0007.82M";
                case M82.LOOP0008:
                    return "LOOP0008.82M";
                case M82.LOOP0009:
                    return "LOOP0009.82M";
                case M82.LOOP0010:
                    return "LOOP0010.82M";
                case M82.LOOP0011:
                    return "LOOP0011.82M";
                case M82.LOOP0012:
                    return "LOOP0012.82M";
                case M82.LOOP0013:
                    return "LOOP0013.82M";
                case M82.LOOP0014:
                    return "LOOP0014.82M";
                case M82.LOOP0015:
                    return "LOOP0015.82M";
                case M82.LOOP0016:
                    return "LOOP0016.82M";
                case M82.LOOP0017:
                    return "LOOP0017.82M";
                case M82.LOOP0018:
                    return "LOOP0018.82M";
                case M82.LOOP0019:
                    return "LOOP0019.82M";
                case M82.LOOP0020:
                    return "LOOP0020.82M";
                case M82.LOOP0021:
                    return "LOOP0021.82M";
                case M82.LOOP0022:
                    return "LOOP0022.82M";
                case M82.LOOP0023:
                    return "LOOP0023.82M";
                case M82.LOOP0024:
                    return "LOOP0024.82M";
                case M82.LOOP0025:
                    return "LOOP0025.82M";
                case M82.LOOP0026:
                    return "LOOP0026.82M";
                case M82.LOOP0027:
                    return "LOOP0027.82M";
                case M82.MAGCAROW:
                    return "MAGCAROW.82M";
                case M82.MAGEATTK:
                    return "MAGEATTK.82M";
                case M82.MAGEKILL:
                    return "MAGEKILL.82M";
                case M82.MAGEMOVE:
                    return "MAGEMOVE.82M";
                case M82.MAGESHOT:
                    return "MAGESHOT.82M";
                case M82.MAGEWNCE:
                    return "MAGEWNCE.82M";
                case M82.MASSBLES:
                    return "MASSBLES.82M";
                case M82.MASSCURE:
                    return "MASSCURE.82M";
                case M82.MASSCURS:
                    return "MASSCURS.82M";
                case M82.MASSHAST:
                    return "MASSHAST.82M";
                case M82.MASSSHIE:
                    return "MASSSHIE.82M";
                case M82.MASSSLOW:
                    return "MASSSLOW.82M";
                case M82.MEDSATTK:
                    return "MEDSATTK.82M";
                case M82.MEDSKILL:
                    return "MEDSKILL.82M";
                case M82.MEDSMOVE:
                    return "MEDSMOVE.82M";
                case M82.MEDSWNCE:
                    return "MEDSWNCE.82M";
                // METEOR's file name does not follow its id text; it uses the stem METEOR~1.
                case M82.METEOR:
                    return "METEOR~1.82M";
                case M82.MINOATTK:
                    return "MINOATTK.82M";
                case M82.MINOKILL:
                    return "MINOKILL.82M";
                case M82.MINOMOVE:
                    return "MINOMOVE.82M";
                case M82.MINOWNCE:
                    return "MINOWNCE.82M";
                case M82.MIRRORIM:
                    return "MIRRORIM.82M";
                case M82.MNRDEATH:
                    return "MNRDEATH.82M";
                case M82.MUMYATTK:
                    return "MUMYATTK.82M";
                case M82.MUMYKILL:
                    return "MUMYKILL.82M";
                case M82.MUMYMOVE:
                    return "MUMYMOVE.82M";
                case M82.MUMYWNCE:
                    return "MUMYWNCE.82M";
                case M82.NMADATTK:
                    return "NMADATTK.82M";
                case M82.NMADKILL:
                    return "NMADKILL.82M";
                case M82.NMADMOVE:
                    return "NMADMOVE.82M";
                case M82.NMADWNCE:
                    return "NMADWNCE.82M";
                case M82.NWHEROLV:
                    return "NWHEROLV.82M";
                case M82.OGREATTK:
                    return "OGREATTK.82M";
                case M82.OGREKILL:
                    return "OGREKILL.82M";
                case M82.OGREMOVE:
                    return "OGREMOVE.82M";
                case M82.OGREWNCE:
                    return "OGREWNCE.82M";
                case M82.ORC_ATTK:
                    return "ORC_ATTK.82M";
                case M82.ORC_KILL:
                    return "ORC_KILL.82M";
                case M82.ORC_MOVE:
                    return "ORC_MOVE.82M";
                case M82.ORC_SHOT:
                    return "ORC_SHOT.82M";
                case M82.ORC_WNCE:
                    return "ORC_WNCE.82M";
                case M82.PARALIZE:
                    return "PARALIZE.82M";
                case M82.PHOEATTK:
                    return "PHOEATTK.82M";
                case M82.PHOEKILL:
                    return "PHOEKILL.82M";
                case M82.PHOEMOVE:
                    return "PHOEMOVE.82M";
                case M82.PHOEWNCE:
                    return "PHOEWNCE.82M";
                case M82.PICKUP01:
                    return "PICKUP01.82M";
                case M82.PICKUP02:
                    return "PICKUP02.82M";
                case M82.PICKUP03:
                    return "PICKUP03.82M";
                case M82.PICKUP04:
                    return "PICKUP04.82M";
                case M82.PICKUP05:
                    return "PICKUP05.82M";
                case M82.PICKUP06:
                    return "PICKUP06.82M";
                case M82.PICKUP07:
                    return "PICKUP07.82M";
                case M82.PIKEATTK:
                    return "PIKEATTK.82M";
                case M82.PIKEKILL:
                    return "PIKEKILL.82M";
                case M82.PIKEMOVE:
                    return "PIKEMOVE.82M";
                case M82.PIKEWNCE:
                    return "PIKEWNCE.82M";
                case M82.PLDNATTK:
                    return "PLDNATTK.82M";
                case M82.PLDNKILL:
                    return "PLDNKILL.82M";
                case M82.PLDNMOVE:
                    return "PLDNMOVE.82M";
                case M82.PLDNWNCE:
                    return "PLDNWNCE.82M";
                case M82.PREBATTL:
                    return "PREBATTL.82M";
                case M82.PROTECT:
                    return "PROTECT.82M";
                case M82.PSNTATTK:
                    return "PSNTATTK.82M";
                case M82.PSNTKILL:
                    return "PSNTKILL.82M";
                case M82.PSNTMOVE:
                    return "PSNTMOVE.82M";
                case M82.PSNTWNCE:
                    return "PSNTWNCE.82M";
                case M82.RESURECT:
                    return "RESURECT.82M";
                case M82.RESURTRU:
                    return "RESURTRU.82M";
                case M82.ROC_ATTK:
                    return "ROC_ATTK.82M";
                case M82.ROC_KILL:
                    return "ROC_KILL.82M";
                case M82.ROC_MOVE:
                    return "ROC_MOVE.82M";
                case M82.ROC_WNCE:
                    return "ROC_WNCE.82M";
                case M82.ROGUATTK:
                    return "ROGUATTK.82M";
                case M82.ROGUKILL:
                    return "ROGUKILL.82M";
                case M82.ROGUMOVE:
                    return "ROGUMOVE.82M";
                case M82.ROGUWNCE:
                    return "ROGUWNCE.82M";
                case M82.RSBRYFZL:
                    return "RSBRYFZL.82M";
                case M82.SHIELD:
                    return "SHIELD.82M";
                case M82.SKELATTK:
                    return "SKELATTK.82M";
                case M82.SKELKILL:
                    return "SKELKILL.82M";
                case M82.SKELMOVE:
                    return "SKELMOVE.82M";
                case M82.SKELWNCE:
                    return "SKELWNCE.82M";
                case M82.SLOW:
                    return "SLOW.82M";
                case M82.SPRTATTK:
                    return "SPRTATTK.82M";
                case M82.SPRTKILL:
                    return "SPRTKILL.82M";
                case M82.SPRTMOVE:
                    return "SPRTMOVE.82M";
                case M82.SPRTWNCE:
                    return "SPRTWNCE.82M";
                case M82.STELSKIN:
                    return "STELSKIN.82M";
                case M82.STONESKI:
                    return "STONESKI.82M";
                case M82.STONSKIN:
                    return "STONSKIN.82M";
                case M82.STORM:
                    return "STORM.82M";
                case M82.SUMNELM:
                    return "SUMNELM.82M";
                case M82.SWDMATTK:
                    return "SWDMATTK.82M";
                case M82.SWDMKILL:
                    return "SWDMKILL.82M";
                case M82.SWDMMOVE:
                    return "SWDMMOVE.82M";
                case M82.SWDMWNCE:
                    return "SWDMWNCE.82M";
                case M82.TELEIN:
                    return "TELEIN.82M";
                case M82.TELPTIN:
                    return "TELPTIN.82M";
                case M82.TELPTOUT:
                    return "TELPTOUT.82M";
                case M82.TITNATTK:
                    return "TITNATTK.82M";
                case M82.TITNKILL:
                    return "TITNKILL.82M";
                case M82.TITNMOVE:
                    return "TITNMOVE.82M";
                case M82.TITNSHOT:
                    return "TITNSHOT.82M";
                case M82.TITNWNCE:
                    return "TITNWNCE.82M";
                case M82.TREASURE:
                    return "TREASURE.82M";
                case M82.TRLLATTK:
                    return "TRLLATTK.82M";
                case M82.TRLLKILL:
                    return "TRLLKILL.82M";
                case M82.TRLLMOVE:
                    return "TRLLMOVE.82M";
                case M82.TRLLSHOT:
                    return "TRLLSHOT.82M";
                case M82.TRLLWNCE:
                    return "TRLLWNCE.82M";
                case M82.UNICATTK:
                    return "UNICATTK.82M";
                case M82.UNICKILL:
                    return "UNICKILL.82M";
                case M82.UNICMOVE:
                    return "UNICMOVE.82M";
                case M82.UNICWNCE:
                    return "UNICWNCE.82M";
                case M82.VAMPATTK:
                    return "VAMPATTK.82M";
                case M82.VAMPEXT1:
                    return "VAMPEXT1.82M";
                case M82.VAMPEXT2:
                    return "VAMPEXT2.82M";
                case M82.VAMPKILL:
                    return "VAMPKILL.82M";
                case M82.VAMPMOVE:
                    return "VAMPMOVE.82M";
                case M82.VAMPWNCE:
                    return "VAMPWNCE.82M";
                case M82.WELMATTK:
                    return "WELMATTK.82M";
                case M82.WELMKILL:
                    return "WELMKILL.82M";
                case M82.WELMMOVE:
                    return "WELMMOVE.82M";
                case M82.WELMWNCE:
                    return "WELMWNCE.82M";
                case M82.WOLFATTK:
                    return "WOLFATTK.82M";
                case M82.WOLFKILL:
                    return "WOLFKILL.82M";
                case M82.WOLFMOVE:
                    return "WOLFMOVE.82M";
                case M82.WOLFWNCE:
                    return "WOLFWNCE.82M";
                case M82.WSND00:
                    return "WSND00.82M";
                case M82.WSND01:
                    return "WSND01.82M";
                case M82.WSND02:
                    return "WSND02.82M";
                case M82.WSND03:
                    return "WSND03.82M";
                case M82.WSND04:
                    return "WSND04.82M";
                case M82.WSND05:
                    return "WSND05.82M";
                case M82.WSND06:
                    return "WSND06.82M";
                case M82.WSND10:
                    return "WSND10.82M";
                case M82.WSND11:
                    return "WSND11.82M";
                case M82.WSND12:
                    return "WSND12.82M";
                case M82.WSND13:
                    return "WSND13.82M";
                case M82.WSND14:
                    return "WSND14.82M";
                case M82.WSND15:
                    return "WSND15.82M";
                case M82.WSND16:
                    return "WSND16.82M";
                case M82.WSND20:
                    return "WSND20.82M";
                case M82.WSND21:
                    return "WSND21.82M";
                case M82.WSND22:
                    return "WSND22.82M";
                case M82.WSND23:
                    return "WSND23.82M";
                case M82.WSND24:
                    return "WSND24.82M";
                case M82.WSND25:
                    return "WSND25.82M";
                case M82.WSND26:
                    return "WSND26.82M";
                case M82.ZOMBATTK:
                    return "ZOMBATTK.82M";
                case M82.ZOMBKILL:
                    return "ZOMBKILL.82M";
                case M82.ZOMBMOVE:
                    return "ZOMBMOVE.82M";
                case M82.ZOMBWNCE:
                    return "ZOMBWNCE.82M";
                // UNKNOWN, and any id without a case, returns the bare name UNKNOWN with no
                // extension, so GetWAV looks for a file with exactly that name.
                case M82.UNKNOWN:
                    return "UNKNOWN";
                default:
                    return "UNKNOWN";
            }
        }

        /// <summary>
        /// Turns a raw sample file into a playable clip. On first use it writes a WAV copy beside
        /// the source, with the bytes unchanged behind a RIFF/WAVE header for 8-bit mono PCM. Later
        /// calls find that copy and go straight to loading. Either way, the clip is then read back
        /// through Unity's WWW from a file URL.
        /// </summary>
        public static AudioClip LoadWAV(M82 m82, string path) {
            // String.Replace changes every occurrence in the full path, not only the extension:
            // .../WSND01.82M becomes .../WSND01.WAV.
            String wavPath = path.Replace("82M", "WAV");
            // An existing WAV is reused as it is. The source file is read only when the copy has
            // to be written.
            if (!File.Exists(wavPath)) {
                Byte[] data = File.ReadAllBytes(path);
                // CreateNew raises an IOException rather than overwriting if the file has appeared
                // since the check above. Both using blocks close the writer and the file before
                // WWW opens it below, so the header and samples are on disk first.
                using (var fs = File.Open(wavPath, FileMode.CreateNew))
                using (var writer = new BinaryWriter(fs, Encoding.ASCII)) {
                    writer.Write(StreamFile.ConvertToLE32(0x46464952)); // "RIFF"
                    // The RIFF size counts everything after this field: 36 header bytes plus the
                    // samples. For example, 1000 sample bytes give 1036 here and a 1044-byte file.
                    writer.Write(StreamFile.ConvertToLE32(data.Length + 36));
                    writer.Write(StreamFile.ConvertToLE32(0x45564157)); // "WAVE"
                    writer.Write(StreamFile.ConvertToLE32(0x20746d66)); // "fmt "
                    writer.Write(StreamFile.ConvertToLE32(16)); // fmt chunk size
                    writer.Write(StreamFile.ConvertToLE16(1)); // Format (PCM)
                    writer.Write(StreamFile.ConvertToLE16(1)); // Channels
                    writer.Write(StreamFile.ConvertToLE32(22050)); // Rate
                    // The byte rate is the sample rate times bytes per sample times channels,
                    // 22050 × 1 × 1, so it equals the rate field.
                    writer.Write(StreamFile.ConvertToLE32(22050)); // nAvgBytesPerSec
                    writer.Write(StreamFile.ConvertToLE16(1)); // bytePerSample
                    writer.Write(StreamFile.ConvertToLE16(8)); // bitsPerSample
                    writer.Write(StreamFile.ConvertToLE32(0x61746164)); // "data"
                    // The data chunk size is exactly the source length, because the sample bytes
                    // are copied through without conversion.
                    writer.Write(StreamFile.ConvertToLE32(data.Length));
                    writer.Write(data);
                }
            }
            String filePath = "file:///" + wavPath.Replace("\\", "/");
            WWW www = new WWW(filePath);
            // The arguments ask for a 2D, non-streamed WAV clip. The WWW is not waited on, so the
            // returned clip may still be loading, and PlaySound plays it only once loadState
            // reports Loaded.
            return www.GetAudioClip(false, false, AudioType.WAV);
        }

        /// <summary>
        /// The warning, success, failure and visited events each map to one fixed sound id, namely
        /// EXPERNCE, TREASURE, H2MINE and RSBRYFZL, and all of them go through
        /// PlayMusicReplacement.
        /// </summary>
        public static void PlaySoundWarning() {
            PlayMusicReplacement(M82.EXPERNCE);
        }

        public static void PlaySoundSuccess() {
            PlayMusicReplacement(M82.TREASURE);
        }

        public static void PlaySoundFailure() {
            PlayMusicReplacement(M82.H2MINE);
        }

        public static void PlaySoundVisited() {
            PlayMusicReplacement(M82.RSBRYFZL);
        }

        /// <summary>
        /// Forwards the id unchanged to PlaySound, so event sounds are cached, deferred and checked
        /// for load state exactly like any other effect.
        /// </summary>
        public static void PlayMusicReplacement(M82 m82) {
            PlaySound(m82);
        }

    }
}
