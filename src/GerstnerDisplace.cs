/*
 * Adds no behaviour of its own; it reuses the inherited displacement keyword switching under its
 * own component type.
 */
using UnityEngine;

[RequireComponent (typeof (WaterBase))]
[ExecuteInEditMode]
public class GerstnerDisplace : Displace {}
