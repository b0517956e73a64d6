/*
 * xUnit facts that build game objects by hand and check the interaction and item scripts: option
 * conversion and its action, the order of a point's state changes and events, availability and
 * title, the item search around a position, exact button matching, and the lazily started cough
 * task. Colliders and the button adapter sit in static state shared by every fact. For that
 * reason, items are placed away from other facts' objects and the adapter is reset before use.
 */
using System;
using System.Threading;
using System.Threading.Tasks;
using Cysharp.Threading.Tasks;
using Undying;
using Undying.Interaction;
using Undying.Item;
using UnityEngine;
using Xunit;

// The stand-in's scene and the button adapter are static.
[assembly: CollectionBehavior(DisableTestParallelization = true)]

namespace Undying.Tests
{
    public class InteractionTests
    {
        /// <summary>
        /// Implements IInteractItemProvider so the fact can check that conversion sets the provider
        /// itself as the option's item provider. It also records the token source that OnInteract
        /// receives.
        /// </summary>
        private class RecordingProvider : SimpleInteractOptionProvider, IInteractItemProvider
        {
            public CancellationTokenSource Received;

            public override void OnInteract(IInteractTarget interactTarget, CancellationTokenSource tokenSource)
            {
                Received = tokenSource;
            }
        }

        /// <summary>
        /// Overrides nothing, so it keeps the base Description; the fact below expects conversion
        /// to throw NotImplementedException.
        /// </summary>
        private class BareProvider : InteractOptionProvider
        {
        }

        [Fact]
        public void OptionCarriesTheProviderAndRunsOnInteract()
        {
            var box = new GameObject("Box");
            var target = box.AddComponent<SimpleInteractionPoint>();
            var provider = box.AddComponent<RecordingProvider>();
            provider.description = "Open";
            var tokenSource = new CancellationTokenSource();

            var option = provider.ConvertToInteractOptionInstance(target);
            // Calls the option's action as a host would, with its own target; Received then shows
            // that the call reached OnInteract.
            option.Action(option.Target, tokenSource);

            Assert.Equal("Open", option.Description);
            Assert.False(option.IsHold);
            Assert.Same(target, option.Target);
            Assert.Same(provider, option.Provider);
            Assert.Same(provider, option.InteractItemProvider);
            Assert.Same(tokenSource, provider.Received);
            // A plain provider lacks IInteractItemProvider, so its option is expected to carry no
            // item provider.
            Assert.Null(box.AddComponent<SimpleInteractOptionProvider>().ConvertToInteractOptionInstance(target).InteractItemProvider);
            Assert.Equal("FirstAction", provider.GetButtonString(target));
            Assert.Equal("Box", provider.Name);
            // Name is expected to keep the object's first name after a rename.
            box.name = "Crate";
            Assert.Equal("Box", provider.Name);
        }

        [Fact]
        public void ProviderWithoutDescriptionThrowsOnConversion()
        {
            var provider = new GameObject("Bare").AddComponent<BareProvider>();

            Assert.Throws<NotImplementedException>(() => provider.ConvertToInteractOptionInstance(null));
        }

        [Fact]
        public void PointSetsItsStateBeforeEachEvent()
        {
            var door = new GameObject("Door");
            door.AddComponent<Collider>();
            var point = door.AddComponent<SimpleInteractionPoint>();
            // Each handler appends the bool it reads, so the string records the point's state at
            // each event.
            var seen = "";
            point.OnEnterSight += () => seen += point.InSight;
            point.OnFocus += () => seen += point.IsFocus;
            point.OnLoseFocus += () => seen += point.IsFocus;
            point.OnExitSight += () => seen += point.InSight;

            point.EnterSight();
            ((IInteractionPoint)point).Focus(null);
            ((IInteractionPoint)point).LoseFocus(null);
            point.ExitSight();

            // True on entering sight and focus and False on leaving them shows that each flag is
            // set before its event fires.
            Assert.Equal("TrueTrueFalseFalse", seen);
        }

        [Fact]
        public void PointIsAvailableOnlyWhenActiveAndNotSetFalse()
        {
            var door = new GameObject("Door");
            var point = door.AddComponent<SimpleInteractionPoint>();
            Assert.True(point.Available);
            point.Available = false;
            Assert.False(point.Available);
            point.Available = true;
            door.SetActive(false);
            Assert.False(point.Available);
        }

        [Fact]
        public void DialogTitleComesFromTheSetProvider()
        {
            var door = new GameObject("Door");
            var point = door.AddComponent<SimpleInteractionPoint>();
            // No provider is set yet, so the title is expected to fail with a null reference.
            Assert.Throws<NullReferenceException>(() => point.GetDialogTitle());

            var provider = door.AddComponent<SimpleInteractOptionProvider>();
            provider.description = "Open";
            point.SetInteractOptionProvider(provider);

            Assert.Equal("Open", point.GetDialogTitle());
        }

        private static ItemInstance PlaceItem(float x, int layer, ItemInfo item)
        {
            var entity = new GameObject("Item") { layer = layer };
            // A y of 50 keeps these items away from the origin, where other facts' colliders stay
            // in the static list.
            entity.transform.position = new Vector3(x, 50, 0);
            entity.AddComponent<Collider>();
            var instance = entity.AddComponent<ItemInstance>();
            instance.item = item;
            return instance;
        }

        [Fact]
        public void ItemsAroundAreTheNearActorItemsNearestFirst()
        {
            var info = new ItemInfo();
            var far = PlaceItem(0.6f, 8, info);
            var near = PlaceItem(0.1f, 8, info);
            // These two sit among the valid items, but one holds ItemInfo.Null and the other is on
            // layer 0 rather than Actor; both are expected to be left out, as is the item at 0.9.
            PlaceItem(0.2f, 8, ItemInfo.Null);
            PlaceItem(0.2f, 0, info);
            var outside = PlaceItem(0.9f, 8, info);
            var pick = new PickItemAround();

            pick.Init(new Vector3(0, 50, 0));
            Assert.Equal(new IItemInstance[] { near, far }, pick.GetItems());
            // Only two items match, so index 2 is out of range.
            Assert.Throws<ArgumentOutOfRangeException>(() => pick.GetItem(2));

            // Moving the item to the centre makes it the nearest, and Refresh is expected to
            // search again.
            outside.transform.position = new Vector3(0, 50, 0);
            pick.Refresh();
            Assert.Equal(new IItemInstance[] { outside, near, far }, pick.GetItems());
        }

        [Fact]
        public void MobileButtonComparesExactlyUntilReset()
        {
            var adapter = MobileInteractButtonAdapter.Instance;
            // The adapter is a shared instance, so a button left pressed by another fact is
            // cleared first.
            adapter.Reset();
            Assert.False(adapter.IsButtonPressed("Bag"));

            adapter.SetButtonPressed("Bag");
            Assert.True(MobileInteractButtonAdapter.Instance.IsButtonPressed("Bag"));
            // Matching is exact: a different case or null does not match.
            Assert.False(adapter.IsButtonPressed("bag"));
            Assert.False(adapter.IsButtonPressed(null));

            adapter.Reset();
            Assert.False(adapter.IsButtonPressed("Bag"));
        }

        [Fact]
        public async Task CoughTaskStartsOnFirstUseAndIsCancelledByItsTokenSource()
        {
            var starts = 0;
            var cough = new CoughContext { Type = CoughType.BuffCough, TokenSource = new CancellationTokenSource() };
            cough.CoughTask = new AsyncLazy(() =>
            {
                starts++;
                return Task.Delay(Timeout.Infinite, cough.TokenSource.Token);
            });
            Assert.Equal(0, starts);

            var task = cough.CoughTask.Task;
            // Both reads return one task and the factory ran once, since AsyncLazy wraps a Lazy.
            Assert.Same(task, cough.CoughTask.Task);
            Assert.Equal(1, starts);

            cough.TokenSource.Cancel();
            // Cancelling the token ends Task.Delay with TaskCanceledException, the exact type that
            // ThrowsAsync requires.
            await Assert.ThrowsAsync<TaskCanceledException>(() => task);
        }
    }
}
