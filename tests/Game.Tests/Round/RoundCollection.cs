using System.IO;
using System.Reflection;
using UnityEngine;
using Xunit;

namespace Game.Tests.Round
{
    /// <summary>
    /// The round's tests share the in-round singletons (RoomManager, CTerrain, the gauge, the
    /// data tables) and the data folder, so they run one at a time.
    /// </summary>
    [CollectionDefinition("Round", DisableParallelization = true)]
    public class RoundCollection
    {
        /// <summary>
        /// The game's own data folder (001_NetMessage/Resources), found above the test's output
        /// folder; Resources.Load reads the round's tables from it.
        /// </summary>
        public static void ShippedData()
        {
            DirectoryInfo dir = new DirectoryInfo(System.AppContext.BaseDirectory);
            while (dir != null && !Directory.Exists(Path.Combine(dir.FullName, "001_NetMessage", "Resources")))
            {
                dir = dir.Parent;
            }
            Assert.NotNull(dir);
            PlayerLoop.Init(new[] { Path.Combine(dir.FullName, "001_NetMessage", "Resources") }, null, null);
        }

        /// <summary>
        /// The objects of a course scene (C000 ...), as the host builds them: the scene's camera and
        /// lights and its sound box, which the round finds by name.
        /// </summary>
        public static void BuildCourseScene(string name)
        {
            if (name.Length != 4 || name[0] != 'C' || !char.IsDigit(name[1]))
                return;
            GameObject camera = new GameObject("Main Camera Prefab");
            camera.tag = "MainCamera";
            camera.AddComponent<Camera>();
            foreach (string light in new[] { "Light_main", "Light_back", "UILight" })
                new GameObject(light).AddComponent<Light>();
            new GameObject("Sound_box").AddComponent<AudioSource>();
            // the aim target and its parts, and the parts of the ball and the golfer's shadow
            GameObject target = new GameObject("Target");
            foreach (string part in new[] { "TargetRenderPlane", "TargetRenderPlaneNormalState", "TargetRenderPlaneClickState", "TargetMax", "TargetPin", "TargetPinShadow" })
                new GameObject(part).AddComponent<MeshRenderer>().transform.SetParent(target.transform, false);
            target.AddComponent<Target>();
            foreach (string part in new[] { "BallObject", "BallShadow", "BallGlow", "PlayerShadowPlainObject" })
                new GameObject(part).AddComponent<MeshRenderer>();
            // the club models hold the club groups (PG, PI, PJ, PK) and the club head that the golfer shows
            for (int club = 0; club < 100; club++)
                foreach (string model in new[] { "prefabs/CLUB/CLUB ", "prefabs/CLUB/SCLUB " })
                    foreach (string group in new[] { "PG", "PI", "PJ", "PK", gs.CConst.CLUBHEADOBJECTNAME })
                        Resources.Load<GameObject>(model + club.ToString("00")).transform.Find(group);
            // the practice range's two grounds (fairway, bunker), each with its hole cover, and their collisions
            foreach (string hole in new[] { "C255H01", "C255H02" })
            {
                GameObject ground = new GameObject(hole);
                new GameObject(hole + "_terrain").transform.SetParent(ground.transform, false);
                new GameObject("holecover1").transform.SetParent(ground.transform, false);
                new GameObject(hole + "_collision");
            }
            // the round's effects, parts of one prefab
            foreach (string effect in (string[])typeof(CEffectManager).GetField("INGAMEEFFECTNAME", BindingFlags.NonPublic | BindingFlags.Static).GetValue(null))
                Resources.Load<GameObject>("prefabs/InGameEffect Prefab").transform.Find(effect);
            // the ball-angle view's grounds and ball
            foreach (string part in new[] { "ball_angle_tee1", "ball_angle_green1", "ball_angle_fairway1", "ball_angle_semirough1", "ball_angle_heavyrough1", "ball_angle_bunker1", "ball_angle_bunker_egg1", "ball_angle_road1", "ball_angle_ball1" })
                Resources.Load<GameObject>("prefabs/UIBallInfo/UI_InfoBall3DUGI Prefab").transform.Find(part);
            // the green's slope meshes and the practice's start places
            foreach (string part in new[] { "green_angle_short", "green_angle_middle", "green_angle_long", "A1", "A2", "A3", "A4" })
            {
                GameObject mesh = new GameObject(part);
                mesh.AddComponent<MeshFilter>();
                mesh.AddComponent<MeshRenderer>();
            }
            // the round's gauge, guide lines, preview ball and swing trail, each with its mesh
            foreach (System.Type kind in new[] { typeof(CGauge), typeof(CPuttingGridLine), typeof(CBasicShotGuide), typeof(CMuligunLine), typeof(CSimBall), typeof(CSimBallGuide), typeof(CSimBallGuideItem), typeof(CSwingTrail) })
            {
                GameObject part = new GameObject(kind.Name);
                part.AddComponent<MeshFilter>();
                part.AddComponent<MeshRenderer>();
                if (kind == typeof(CPuttingGridLine))
                    part.AddComponent<ParticleSystem>();   // the green's slope dots
                part.AddComponent(kind);
            }
        }

        /// <summary>
        /// A private or static field of the program's classes, for the state a test sets up the way
        /// the round would have.
        /// </summary>
        public static void SetField(object target, string name, object value)
        {
            System.Type type = target as System.Type ?? target.GetType();
            object instance = target is System.Type ? null : target;
            for (System.Type t = type; t != null; t = t.BaseType)
            {
                FieldInfo f = t.GetField(name, BindingFlags.Instance | BindingFlags.Static | BindingFlags.Public | BindingFlags.NonPublic);
                if (f != null)
                {
                    f.SetValue(instance, value);
                    return;
                }
            }
            Assert.Fail("no field " + name + " in " + type.Name);
        }

        public static T GetField<T>(object target, string name)
        {
            System.Type type = target as System.Type ?? target.GetType();
            object instance = target is System.Type ? null : target;
            for (System.Type t = type; t != null; t = t.BaseType)
            {
                FieldInfo f = t.GetField(name, BindingFlags.Instance | BindingFlags.Static | BindingFlags.Public | BindingFlags.NonPublic);
                if (f != null)
                    return (T)f.GetValue(instance);
            }
            Assert.Fail("no field " + name + " in " + type.Name);
            return default(T);
        }
    }
}
