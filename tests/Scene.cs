using UnityEngine;
using Xunit;

// The engine stand-in is static: tests run one at a time, each from a reset.
[assembly: CollectionBehavior(DisableTestParallelization = true)]

/// <summary>A scene built in the test, as the host would place it.</summary>
public abstract class Scene
{
	protected Scene () { Engine.Reset(); }

	/// <summary>An object with a collider and an animation.</summary>
	protected static GameObject Obj (string name, string tag = "Untagged") {
		var go = Runner.Obj(name, tag);
		go.AddComponent<Animation>();
		return go;
	}

	/// <summary>Fills each unset GameObject or Transform field with a new object named after it, as the editor's wiring would.</summary>
	protected static T Wire<T> (T script) where T : Component {
		foreach (var f in script.GetType().GetFields())
			if (f.GetValue(script) == null && f.FieldType == typeof(GameObject))
				f.SetValue(script, Obj(f.Name));
			else if (f.GetValue(script) == null && f.FieldType == typeof(Transform))
				f.SetValue(script, Obj(f.Name).transform);
		return script;
	}

	protected static void Near (Vector3 want, Vector3 got) {
		Assert.True(Vector3.Distance(want, got) < 0.01f, got + " is not " + want);
	}
}
