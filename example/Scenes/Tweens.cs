using UnityEngine;

// Scene 7: the DOTween scripts. In a row along x, 2 apart: CubeA at (0, 0, 0) and CubeB at (2, 0, 0), which Basics
// moves by (-2, 2, 0) and back, 1 s each way, forever; Target at (4, 0, 0), which Sequences lifts to y 2 and
// turns to 135 about y in 1 s, then squashes to y scale 0.2 in 1 s, while moving 4 along x; 4 loops there and back.
static class TweensScene
{
	public static void Build()
	{
		var basics = Make.Add<Basics>("Basics");
		basics.cubeA = Make.Obj("CubeA").transform;
		basics.cubeB = Make.Obj("CubeB").transform;
		basics.cubeB.position = new Vector3(2, 0, 0);
		var sequences = Make.Add<Sequences>("Sequences");
		sequences.target = Make.Obj("Target").transform;
		sequences.target.position = new Vector3(4, 0, 0);
	}
}
