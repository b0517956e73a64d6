/*
 * Builds a small scene by hand and runs each feature once, printing the results: a door's
 * interaction option and point state, a search among four placed items, a mobile button press, and
 * a cough task cancelled through its token source.
 */
using System;
using System.Threading;
using System.Threading.Tasks;
using Cysharp.Threading.Tasks;
using Undying;
using Undying.Interaction;
using Undying.Item;
using UnityEngine;

// Plays the engine's part: builds a small scene, adds the components and drives each job.
var door = new GameObject("Door");
// Adding a Collider also adds it to the static collider list that every later Physics query
// searches.
door.AddComponent<Collider>();
var point = door.AddComponent<SimpleInteractionPoint>();
var provider = door.AddComponent<SimpleInteractOptionProvider>();
provider.description = "Open the door";

var option = provider.ConvertToInteractOptionInstance(point);
Console.WriteLine($"Option: {option.Description}, hold {option.IsHold}, button {provider.GetButtonString(point)}, from {provider.Name}");

point.OnFocus += () => Console.WriteLine($"Point: focused {point.IsFocus}");
point.EnterSight();
((IInteractionPoint)point).Focus(null);
point.SetInteractOptionProvider(provider);
Console.WriteLine($"Point: in sight {point.InSight}, title {point.GetDialogTitle()}, available {point.Available}");
door.SetActive(false);
Console.WriteLine($"Point: available when inactive {point.Available}");

var itemInfo = new ItemInfo();
// Apple and Key lie on layer 8, which LayerMask names Actor. Rock is on layer 0, and Coin lies 2
// units from the origin.
foreach (var (name, x, layer) in new[] { ("Apple", 0.5f, 8), ("Key", 0.2f, 8), ("Rock", 0.3f, 0), ("Coin", 2f, 8) })
{
    var entity = new GameObject(name) { layer = layer };
    entity.transform.position = new Vector3(x, 0, 0);
    entity.AddComponent<Collider>();
    entity.AddComponent<ItemInstance>().item = itemInfo;
}

var pick = new PickItemAround();
pick.Init(new Vector3(0, 0, 0));
Console.WriteLine($"Items around: {pick.ItemInstanceCount}, nearest {pick.GetItem(0).Entity.name}");

var adapter = MobileInteractButtonAdapter.Instance;
// An enum's ToString gives the member name, so this presses "FirstAction", the string checked
// below.
adapter.SetButtonPressed(InteractButton.FirstAction.ToString());
Console.WriteLine($"Mobile button: FirstAction pressed {adapter.IsButtonPressed("FirstAction")}");

var cough = new CoughContext { Type = CoughType.FogCough, TokenSource = new CancellationTokenSource() };
cough.CoughTask = new AsyncLazy(() => Task.Delay(Timeout.Infinite, cough.TokenSource.Token));
// Reading Task runs the factory once, which starts the endless delay tied to the token. Cancelling
// the token then ends that delay as cancelled.
var coughTask = cough.CoughTask.Task;
cough.TokenSource.Cancel();
Console.WriteLine($"Cough: {cough.Type} cancelled {coughTask.IsCanceled}");
