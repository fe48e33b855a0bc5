/*
 * Tests for the context, command and mediation layer. A small context binds signals to commands
 * and views to mediators, and each command and mediator writes to one static log so a test can
 * check what ran and in what order. BuildScene puts a TestContextView with a TestButton child in a
 * new scene and steps the engine once. That single step starts the context and mediates the
 * button.
 */
using System.Collections.Generic;
using CalsaLio.Strange;
using UnityEngine;
using Xunit;

namespace Game.Tests.Strange
{
    public class StrangeLayerTests : AppTests
    {
        /// <summary>
        /// Static so that commands, which the framework creates, can write to it; it is shared by
        /// every test in the class.
        /// </summary>
        private static readonly List<string> log = new List<string>();

        /// <summary>
        /// xUnit builds a new instance for every test, so this clears whatever an earlier test
        /// wrote.
        /// </summary>
        public StrangeLayerTests() => log.Clear();

        public class ScoreSignal : HSignal<int> { }

        public class TestContext : HContext
        {
            public TestContext(MonoBehaviour view) : base(view) { }

            protected override void mapBindings()
            {
                log.Add("map");
                // InSequence runs FirstCommand to its end before SecondCommand. The post signal's
                // command runs after views are mediated.
                commandBinder.Bind<HMapContextBindingsSignal>().To<FirstCommand>().To<SecondCommand>().InSequence();
                commandBinder.Bind<HPostContextBindingsSignal>().To<PostCommand>();
                commandBinder.Bind<ScoreSignal>().To<ScoreCommand>();
                mediationBinder.BindView<TestButton>().ToMediator<TestButtonMediator>();
                // HButton is bound as well, so a TestButton gets the mediator for its own type and
                // also the one for its base class.
                mediationBinder.BindView<HButton>().ToMediator<AnyButtonMediator>();
            }
        }

        public class TestContextView : HContextView<TestContext> { }

        public class FirstCommand : HCommand
        {
            public override void Execute() => log.Add("first");
        }

        public class SecondCommand : HCommand
        {
            public override void Execute() => log.Add("second");
        }

        public class PostCommand : HCommand
        {
            public override void Execute() => log.Add("post");
        }

        public class ScoreCommand : HCommand
        {
            /// <summary>
            /// The signal's int payload is injected into this field, so dispatching 7 logs "score
            /// 7".
            /// </summary>
            [Inject] private int score;

            public override void Execute() => log.Add("score " + score);
        }

        public class TestButton : HButton { }

        public class TestButtonMediator : HButtonMediator<TestButton>
        {
            public HButton registered;
            public int clicks;

            public override void OnRegister()
            {
                base.OnRegister();
                registered = View;
                log.Add("mediated");
            }

            protected override void OnClick() => clicks++;
        }

        public class AnyButtonMediator : HButtonMediator<HButton>
        {
            public HButton registered;

            public override void OnRegister()
            {
                base.OnRegister();
                registered = View;
            }

            protected override void OnClick() { }
        }

        /// <summary>A context view with a button under it, as a scene holds them; one frame runs their Starts.</summary>
        private static TestButton BuildScene()
        {
            var context = new GameObject("Context", typeof(TestContextView));
            var button = new GameObject("Button");
            button.transform.SetParent(context.transform);
            var view = button.AddComponent<TestButton>();
            Engine.Step();
            return view;
        }

        private static TestContext Context => HContext.GetContext<TestContext>();

        [Fact]
        public void Context_maps_then_runs_map_commands_in_sequence_mediates_views_then_runs_post_commands()
        {
            BuildScene();

            // The expected order is the map call, the two map commands in sequence, mediation, and
            // then the post command.
            Assert.Equal(new[] { "map", "first", "second", "mediated", "post" }, log);
        }

        [Fact]
        public void Signal_payload_reaches_its_command()
        {
            BuildScene();

            Context.injectionBinder.GetInstance<ScoreSignal>().Dispatch(7);

            // The command for the payload adds the last entry in the log.
            Assert.Equal("score 7", log[log.Count - 1]);
        }

        [Fact]
        public void View_gets_every_mediator_bound_to_its_type_and_to_its_base_class()
        {
            TestButton button = BuildScene();

            Assert.Same(button, button.GetComponent<TestButtonMediator>().registered);
            Assert.Same(button, button.GetComponent<AnyButtonMediator>().registered);
        }

        [Fact]
        public void Button_mediator_hears_its_buttons_click()
        {
            TestButton button = BuildScene();

            // One click on the button's MyButton must reach the mediator's OnClick exactly once.
            button.MyButton.Click();

            Assert.Equal(1, button.GetComponent<TestButtonMediator>().clicks);
        }
    }
}
