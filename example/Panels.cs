/*
 * Builds the task panels for the three rounds in code. Each public method creates an empty panel
 * with Scene.Panel, then builds its sprites, boxes, buttons and tweens, then adds the panel's
 * script through Scene.Task or Scene.Layer, and finally fills the script's fields with the parts.
 * Scene.Round calls these methods with numbers 0 to 7, in button order. Parts are always made
 * before the script is added, so the script lands on the panel after its children's components.
 * Scripts added with Layer cannot reach the TaskHandler yet, so they register a Scene.Link action,
 * and that action sets taskHandler once the handler exists.
 */
using UnityEngine;

/// <summary>
/// The task panels of the three rounds, each with the objects its fields name. number is the
/// panel's task number, 0 to 7, that of button number + 1. Panel content stays within y -2.6..2.8;
/// every panel has its close button at the top right.
/// </summary>
public static class Panels
{
	// Round 1

	public static Task EyeLashes(int number)
	{
		// The panel is not moved off screen and starts inactive. Layer adds its handler later,
		// along with a close button at the top right.
		GameObject panel = Scene.Panel("EyeLashes", false, false);
		EyeLashButton[] lashes = new EyeLashButton[5];
		for (int i = 0; i < lashes.Length; i++)
		{
			// With x = -2 + i, the five lashes sit at -2, -1, 0, 1 and 2. Their 0.8-wide boxes
			// leave a 0.2 gap between neighbours, so each is a separate tap target named lash1 to
			// lash5.
			GameObject lash = Scene.Sprite(Scene.Box("lash" + (i + 1), panel, -2f + i, 0.5f, 0.8f, 0.8f), "lash");
			// The curled sprite is a child at the lash's own origin, so it covers the lash 0.1
			// nearer the camera. It starts hidden and is passed to the button as lashSprite.
			GameObject curled = Scene.Sprite(Scene.Make("curled", lash, 0f, 0f), "lash curled");
			curled.SetActive(false);
			lashes[i] = lash.AddComponent<EyeLashButton>();
			lashes[i].lashSprite = curled;
		}
		// The handler exists only from here on, so the buttons' back-references are set in the
		// loop below rather than in the first loop.
		EyeLashHandler handler = Scene.Layer<EyeLashHandler>(panel);
		handler.soundControl = Scene.Sound;
		handler.taskId = number;
		handler.lashButtons = lashes;
		for (int i = 0; i < lashes.Length; i++)
		{
			lashes[i].handler = handler;
		}
		// Scene.Handler is still null while the panels are built, because Round runs before
		// BuildGame adds the TaskHandler. The delegate reads it only when BuildGame runs the
		// links.
		Scene.Link(delegate { handler.taskHandler = Scene.Handler; });
		return handler;
	}

	public static Task Email(int number)
	{
		GameObject panel = Scene.Panel("Email", false, false);
		EmailLetterButton letter = Scene.Button<EmailLetterButton>("letter", panel, 0f, 0.5f);
		// The reply group holds the message, the typed line, the keyboard and the send button.
		// Hiding reply at 274 hides them all at once.
		GameObject reply = Scene.Make("reply", panel, 0f, 0f);
		tk2dTextMesh message = Scene.Text(Scene.Make("message", reply, 0f, 1.8f), "I am working very hard");
		// The typed line starts empty; the full message is kept in the other text mesh and passed
		// as fullText.
		tk2dTextMesh typed = Scene.Text(Scene.Make("typed", reply, 0f, 1.2f), string.Empty);
		GameObject keyboard = Scene.Sprite(Scene.Make("keyboard", reply, 0f, -1f), "keyboard");
		GameObject send = Scene.Sprite(Scene.Box("send", reply, 3.5f, -1.5f, 1.1f, 0.6f), "send button");
		// Send is hidden on its own as well as through its parent, so it stays hidden when only
		// reply is shown.
		send.SetActive(false);
		reply.SetActive(false);
		// Bar places the progress bar at y -2.4 under the panel, within the panel's content range.
		ProgressBar bar = Scene.Bar(panel);
		// The keyboard gets no box of its own here; its button script is added straight onto the
		// keyboard sprite.
		EmailTypingButton typing = keyboard.AddComponent<EmailTypingButton>();
		EmailSendButton sendButton = send.AddComponent<EmailSendButton>();
		EmailHandler handler = Scene.Layer<EmailHandler>(panel);
		handler.soundControl = Scene.Sound;
		handler.EmailReply = reply;
		handler.EmailButton = letter;
		handler.SendButton = send;
		handler.progressBar = bar;
		handler.fullText = message;
		handler.emptyText = typed;
		letter.emailer = handler;
		typing.handler = handler;
		sendButton.handler = handler;
		Scene.Link(delegate { handler.taskHandler = Scene.Handler; });
		return handler;
	}

	public static Task Nails(int number)
	{
		// This panel starts active, unlike EyeLashes and Email.
		GameObject panel = Scene.Panel("Nails", true, false);
		GenericTaskButton[] nails = new GenericTaskButton[5];
		for (int i = 0; i < nails.Length; i++)
		{
			// The nails share the lashes' x spacing of one unit, with boxes 0.6 wide and 0.9 high
			// centred at y 0.3.
			GameObject nail = Scene.Sprite(Scene.Box("nail" + (i + 1), panel, -2f + i, 0.3f, 0.6f, 0.9f), "nail painted");
			nails[i] = nail.AddComponent<GenericTaskButton>();
			// The MeshRenderer is added here and passed as the button's objectRenderer.
			nails[i].objectRenderer = nail.AddComponent<MeshRenderer>();
		}
		GameObject hand = Scene.Hand(panel);
		GenericTaskHandler handler = Scene.Layer<GenericTaskHandler>(panel);
		handler.soundControl = Scene.Sound;
		handler.taskButtons = nails;
		handler.TaskId = number;
		handler.tutorialHand = hand;
		for (int i = 0; i < nails.Length; i++)
		{
			nails[i].handler = handler;
		}
		Scene.Link(delegate { handler.taskHandler = Scene.Handler; });
		return handler;
	}

	public static Task Coconut(int number)
	{
		GameObject panel = Scene.Panel("Coconut", true, false);
		// The coconut is the only part of this panel with a box, 2.5 by 2, centred a little below
		// the panel's middle.
		GameObject coconut = Scene.Sprite(Scene.Box("coconut", panel, 0f, -0.5f, 2.5f, 2f), "coconut");
		GameObject top = Scene.Sprite(Scene.Make("top", panel, 0f, 0.7f), "coconut top");
		// The top's clip lasts half a second, plays once and fires no end event.
		Scene.AddClip(top.AddComponent<Animation>(), "coconutTopAnimation", 0.5f, WrapMode.Once, null);
		// topStart is an empty marker at the top's own starting place and is passed as
		// coconutTopStartPos.
		GameObject topStart = Scene.Make("top start", panel, 0f, 0.7f);
		GameObject crack = Scene.Sprite(Scene.Make("crack", panel, 0f, -0.5f), "crack");
		GameObject crackMask = Scene.Make("crack mask", panel, 0f, 0f);
		// crackEnd sits 2 units to the right of crackMask and is passed as crackEndPos.
		GameObject crackEnd = Scene.Make("crack end", panel, 2f, 0f);
		// Draggable pulls the straw and the umbrella to z -0.3, so they sit in front of their
		// places, which Make puts at z -0.1.
		GameObject straw = Draggable(Scene.Sprite(Scene.Box("straw", panel, -3.5f, 1.2f, 0.5f, 1.2f), "straw"));
		GameObject umbrella = Draggable(Scene.Sprite(Scene.Box("umbrella", panel, -3.5f, -1f, 0.8f, 0.8f), "umbrella"));
		// The straw and the umbrella each carry an EggScript, as the balls in MoveObjects do.
		straw.AddComponent<EggScript>();
		umbrella.AddComponent<EggScript>();
		// The hammer is an empty parent with the animated head as its child. Hammer gets the head
		// through its hammer field.
		GameObject hammerObject = Scene.Make("hammer", panel, 2.5f, 1f);
		GameObject head = Scene.Sprite(Scene.Make("head", hammerObject, 0f, 0f), "hammer");
		Scene.AddClip(head.AddComponent<Animation>(), "hammer", 0.3f, WrapMode.Once, null);
		Hammer hammer = hammerObject.AddComponent<Hammer>();
		hammer.hammer = head;
		CoconutTask task = Scene.Task<CoconutTask>(panel, number);
		task.coconutBottom = coconut;
		task.coconutTop = top;
		task.coconutTopStartPos = topStart;
		task.crack = crack;
		task.crackMask = crackMask;
		task.crackEndPos = crackEnd;
		task.hammer = hammer;
		// The objects are listed straw first, then umbrella, matching the order of strawPos and
		// umbrellaPos below.
		task.objects = new GameObject[] { straw, umbrella };
		// The two places are empty markers 0.4 either side of the middle at y 0.3, near the
		// coconut top.
		task.strawPos = Scene.Make("straw place", panel, 0.4f, 0.3f);
		task.umbrellaPos = Scene.Make("umbrella place", panel, -0.4f, 0.3f);
		return task;
	}

	public static Task Cola(int number)
	{
		GameObject panel = Scene.Panel("Cola", true, false);
		GameObject cola = Scene.Sprite(Scene.Make("cola", panel, 0f, 0.5f), "cola 01");
		// These buttons send pressedLeft and pressedRight to the panel itself, which is where the
		// ColaDrinkingTask below is added.
		Scene.Send("left", panel, -3f, -1.5f, panel, "pressedLeft");
		Scene.Send("right", panel, 3f, -1.5f, panel, "pressedRight");
		ColaDrinkingTask task = Scene.Task<ColaDrinkingTask>(panel, number);
		// Sprite added the tk2dSprite, and drink gets that component rather than the object.
		task.drink = cola.GetComponent<tk2dSprite>();
		return task;
	}

	public static Task Colouring(int number)
	{
		GameObject panel = Scene.Panel("Colouring", true, false);
		// There is one colour per shape, in the same order, so shape i is given colours[i].
		Color[] colours = { new Color(1f, 0f, 0f), new Color(0f, 1f, 0f), new Color(0f, 0f, 1f) };
		GameObject[] shapes = new GameObject[colours.Length];
		for (int i = 0; i < shapes.Length; i++)
		{
			// The shapes sit at x -2.5, 0 and 2.5, each with a 1.6 box, which leaves 0.9 between
			// them.
			shapes[i] = Scene.Box("shape" + (i + 1), panel, -2.5f + 2.5f * i, 0.5f, 1.6f, 1.6f);
			ColouringObject colouring = shapes[i].AddComponent<ColouringObject>();
			// The fill and the outline are both children at the shape's origin. The outline is
			// made second, so it ends up in front of the fill in the hierarchy order.
			colouring.colourBackGround = Scene.Sprite(Scene.Make("fill", shapes[i], 0f, 0f), "shape fill").GetComponent<tk2dSprite>();
			colouring.colouringStencil = Scene.Sprite(Scene.Make("outline", shapes[i], 0f, 0f), "shape outline").GetComponent<tk2dSprite>();
			colouring.colour = colours[i];
		}
		ProgressBar bar = Scene.Bar(panel);
		GameObject crayon = Scene.Sprite(Scene.Make("crayon", panel, 0f, 0f), "crayon");
		ColouringTask task = Scene.Task<ColouringTask>(panel, number);
		task.colouringObjects = shapes;
		task.progressBar = bar;
		task.tool = crayon;
		return task;
	}

	public static Task FaceMask(int number)
	{
		GameObject panel = Scene.Panel("FaceMask", false, false);
		FaceMaskButton[] segments = new FaceMaskButton[4];
		for (int i = 0; i < segments.Length; i++)
		{
			// The four segments sit at x -1.5, -0.5, 0.5 and 1.5.
			GameObject segment = Scene.Sprite(Scene.Box("segment" + (i + 1), panel, -1.5f + i, 0.5f, 0.9f, 0.9f), "mask segment");
			// A MeshRenderer is added to each segment here, as in Nails, though the button takes
			// no reference to it.
			segment.AddComponent<MeshRenderer>();
			segments[i] = segment.AddComponent<FaceMaskButton>();
		}
		ProgressBar bar = Scene.Bar(panel);
		FaceMaskHandler handler = Scene.Layer<FaceMaskHandler>(panel);
		handler.soundControl = Scene.Sound;
		handler.maskButtons = segments;
		handler.progressBar = bar;
		for (int i = 0; i < segments.Length; i++)
		{
			segments[i].handler = handler;
		}
		Scene.Link(delegate { handler.taskHandler = Scene.Handler; });
		return handler;
	}

	public static Task Drink(int number)
	{
		GameObject panel = Scene.Panel("Drink", false, false);
		// The glass is a clipped sprite rather than a plain one, so the look command prints its
		// clip rectangle. The handler gets it as clippedSprite.
		tk2dClippedSprite glass = Scene.Make("glass", panel, 0f, 0.5f).AddComponent<tk2dClippedSprite>();
		glass.SetSprite("drink");
		DrinkButton left = Scene.Sprite(Scene.Box("left", panel, -3f, -1f, 1.5f, 1.5f), "left hand").AddComponent<DrinkButton>();
		// Only the left button's IsLeftButton is set here; the right button is left as
		// AddComponent made it.
		left.IsLeftButton = true;
		DrinkButton right = Scene.Sprite(Scene.Box("right", panel, 3f, -1f, 1.5f, 1.5f), "right hand").AddComponent<DrinkButton>();
		// This handler has no Task to make its hand, so Scene.Hand is called directly.
		GameObject hand = Scene.Hand(panel);
		ProgressBar bar = Scene.Bar(panel);
		DrinkHandler handler = Scene.Layer<DrinkHandler>(panel);
		handler.soundControl = Scene.Sound;
		handler.tutorialHand = hand;
		handler.clippedSprite = glass;
		handler.progBar = bar;
		left.drinkHandler = handler;
		right.drinkHandler = handler;
		Scene.Link(delegate { handler.taskHandler = Scene.Handler; });
		return handler;
	}

	// Round 2

	public static Task CutOutEggs(int number)
	{
		// The panel starts active at x 30 and moves to the start location when it opens.
		GameObject panel = Scene.Panel("CutOutEggs", true, true);
		// Each pair of scissors and its egg share an x and y 1.5. Draggable puts the scissors at z
		// -0.3, in front of the egg at z -0.1.
		ScissorScript blueScissors = Scissors(panel, "blue", -2.5f);
		ScissorScript yellowScissors = Scissors(panel, "yellow", 2.5f);
		GameObject blueEgg = CutEgg(panel, "blue", -2.5f);
		GameObject yellowEgg = CutEgg(panel, "yellow", 2.5f);
		// The two drop places sit at x -1 and 1 along y -2, near the bottom of the content range.
		GameObject blueArea = Scene.Sprite(Scene.Box("blue place", panel, -1f, -2f, 1.2f, 1.2f), "egg outline");
		GameObject yellowArea = Scene.Sprite(Scene.Box("yellow place", panel, 1f, -2f, 1.2f, 1.2f), "egg outline");
		CutOutEggsTask task = Scene.Task<CutOutEggsTask>(panel, number);
		task.scissorBlue = blueScissors;
		task.scissorYellow = yellowScissors;
		task.blueEgg = blueEgg;
		task.yellowEgg = yellowEgg;
		task.blueMoveToArea = blueArea;
		task.yellowMoveToArea = yellowArea;
		return task;
	}

	public static Task EggColouring(int number)
	{
		GameObject panel = Scene.Panel("EggColouring", true, false);
		// The template at x -2.5 is the egg to copy, and the egg at x 1 is the one being painted.
		// isTemplate tells the two apart.
		EggColouringScript template = PaintEgg(panel, "template", -2.5f, true);
		EggColouringScript egg = PaintEgg(panel, "egg", 1f, false);
		// The four colours are white, red, blue and yellow, one per swatch, from the top down.
		Color[] colours = { new Color(1f, 1f, 1f), new Color(1f, 0f, 0f), new Color(0f, 0f, 1f), new Color(1f, 1f, 0f) };
		tk2dSprite[] swatches = new tk2dSprite[colours.Length];
		for (int i = 0; i < colours.Length; i++)
		{
			// The swatches sit at x 3.8 and y 1.5, 0.5, -0.5 and -1.5. Each sends a message to the
			// panel: i = 0 gives "option0" + 1 + "Selected", which is "option01Selected", through
			// to "option04Selected".
			swatches[i] = Scene.Send("colour" + (i + 1), panel, 3.8f, 1.5f - i, panel, "option0" + (i + 1) + "Selected").GetComponent<tk2dSprite>();
			swatches[i].color = colours[i];
		}
		GameObject brush = Scene.Sprite(Scene.Make("paint brush", panel, 0f, 0f), "paint brush");
		EggColouringControlScript task = Scene.Task<EggColouringControlScript>(panel, number);
		task.colourEgg = egg;
		task.colourEggTemplate = template;
		task.Colours = swatches;
		task.paintingTool = brush;
		// Both eggs point back at the same controller.
		egg.controller = task;
		template.controller = task;
		return task;
	}

	public static Task EyeLashFlicks(int number)
	{
		GameObject panel = Scene.Panel("EyeLashFlicks", true, false);
		GameObject[] lashes = new GameObject[5];
		for (int i = 0; i < lashes.Length; i++)
		{
			lashes[i] = Scene.Sprite(Scene.Box("lash" + (i + 1), panel, -2f + i, 0.5f, 0.8f, 0.8f), "lash");
			// Each lash gets a 0.3 second scale tween to 1.4 times its height. Tween leaves it
			// disabled, and no from value is set here.
			Scene.Tween<TweenScale>(lashes[i], UITweener.Style.Once, 0.3f).to = new Vector3(1f, 1.4f, 1f);
		}
		GameObject tool = Scene.Sprite(Scene.Make("flicker", panel, 0f, 0f), "lash flicker");
		EyeLashTask task = Scene.Task<EyeLashTask>(panel, number);
		task.eyeLashes = lashes;
		task.tool = tool;
		return task;
	}

	public static Task FaceMaskRub(int number)
	{
		GameObject panel = Scene.Panel("FaceMaskRub", true, true);
		// The mask is a 3 by 3 rub area. Removable gives it a 2D box only, so the rub command
		// sweeps that box scaled by the object.
		RemovalMaskScript mask = Removable(panel, "mask", 0f, 0.3f, 3f, 3f);
		mask.removalRadius = 8;
		mask.transparencyNeededToComplete = 90f;
		// The peel button sends removeMaskPressed to the mask's own object, not to the panel.
		Scene.Send("peel", panel, -3.8f, -1f, mask.gameObject, "removeMaskPressed");
		FaceMaskTask task = Scene.Task<FaceMaskTask>(panel, number);
		task.removableObject = mask;
		return task;
	}

	public static Task FlowerPetals(int number)
	{
		GameObject panel = Scene.Panel("FlowerPetals", true, false);
		// The away marker at y -4.5 lies below the camera's lower edge of -3.84.
		GameObject away = Scene.Make("away", panel, 0f, -4.5f);
		GameObject[] petals = new GameObject[6];
		for (int i = 0; i < petals.Length; i++)
		{
			// The angle steps by a sixth of a turn, 60 degrees, for each petal.
			double angle = i * System.Math.PI / 3.0;
			// The petals sit on a circle of radius 1.3 around (0, 0.5). For i = 0 the petal is at
			// (1.3, 0.5); for i = 1 it is at about (0.65, 1.63).
			petals[i] = Scene.Sprite(Scene.Box("petal" + (i + 1), panel, 1.3f * (float)System.Math.Cos(angle), 0.5f + 1.3f * (float)System.Math.Sin(angle), 0.8f, 0.8f), "petal");
			// The position tweens get no from or to values here.
			Scene.Tween<TweenPosition>(petals[i], UITweener.Style.Once, 0.5f);
			petals[i].AddComponent<PetalScript>().moveToPoint = away;
		}
		tk2dTextMesh message = Scene.Text(Scene.Make("message", panel, 0f, 2.5f), string.Empty);
		FlowerPetalTaskScript task = Scene.Task<FlowerPetalTaskScript>(panel, number);
		task.petals = petals;
		task.loveMeTextMesh = message;
		return task;
	}

	public static Task HairCurl(int number)
	{
		GameObject panel = Scene.Panel("HairCurl", true, false);
		GameObject[] hair = new GameObject[4];
		GameObject[] curlers = new GameObject[hair.Length];
		for (int i = 0; i < hair.Length; i++)
		{
			// With x = -1.5 + i, the four strands sit at x -1.5, -0.5, 0.5 and 1.5.
			float x = -1.5f + i;
			hair[i] = Scene.Sprite(Scene.Box("strand" + (i + 1), panel, x, 0.5f, 0.6f, 2f), "hair strand");
			curlers[i] = Scene.Sprite(Scene.Make("curler" + (i + 1), panel, x, -0.5f), "curler");
			TweenPosition roll = Scene.Tween<TweenPosition>(curlers[i], UITweener.Style.Once, 0.5f);
			// Each curler rolls from its starting spot at y -0.5 up to y 1.2, at z -0.2, which is
			// in front of the strands at z -0.1.
			roll.from = new Vector3(x, -0.5f, -0.2f);
			roll.to = new Vector3(x, 1.2f, -0.2f);
			curlers[i].SetActive(false);
		}
		HairCurlTask task = Scene.Task<HairCurlTask>(panel, number);
		task.Hair = hair;
		task.Curlers = curlers;
		return task;
	}

	public static Task IceCream(int number)
	{
		GameObject panel = Scene.Panel("IceCream", true, true);
		RemovalMaskScript[] scoops = new RemovalMaskScript[3];
		for (int i = 0; i < scoops.Length; i++)
		{
			// The three scoops are stacked at y 1.5, 0.4 and -0.7. The step of 1.1 against a
			// height of 1 leaves a 0.1 gap between them.
			scoops[i] = Removable(panel, "scoop" + (i + 1), 0f, 1.5f - 1.1f * i, 1.5f, 1f);
		}
		IceCreamEatingTask task = Scene.Task<IceCreamEatingTask>(panel, number);
		task.removalableObjects = scoops;
		return task;
	}

	public static Task HairCurlers(int number)
	{
		GameObject panel = Scene.Panel("HairCurlers", false, false);
		HairCurlerButton[] strands = new HairCurlerButton[4];
		for (int i = 0; i < strands.Length; i++)
		{
			float x = -1.5f + i;
			GameObject curler = Scene.Sprite(Scene.Make("curler" + (i + 1), panel, x, -1f), "curler");
			// The tween lasts one second, and its from value is the curler's own starting place at
			// z -0.3.
			TweenPosition roll = Scene.Tween<TweenPosition>(curler, UITweener.Style.Once, 1f);
			roll.from = new Vector3(x, -1f, -0.3f);
			roll.to = roll.from;
			curler.SetActive(false);
			// Unlike HairCurl, the strand's box is made first and a clipped sprite is added to it
			// instead of a plain sprite.
			GameObject strand = Scene.Box("strand" + (i + 1), panel, x, 0f, 0.6f, 2f);
			strand.AddComponent<tk2dClippedSprite>().SetSprite("hair strand");
			strands[i] = strand.AddComponent<HairCurlerButton>();
			// Each strand's button keeps its own curler, and the handler reaches the curlers only
			// through these buttons.
			strands[i].Curler = curler;
		}
		HairCurlerHandler handler = Scene.Layer<HairCurlerHandler>(panel);
		handler.soundControl = Scene.Sound;
		handler.CurlerButtons = strands;
		for (int i = 0; i < strands.Length; i++)
		{
			strands[i].handler = handler;
		}
		Scene.Link(delegate { handler.taskHandler = Scene.Handler; });
		return handler;
	}

	// Round 3

	public static Task Ironing(int number)
	{
		GameObject panel = Scene.Panel("Ironing", true, false);
		removableMarks[] marks = new removableMarks[4];
		for (int i = 0; i < marks.Length; i++)
		{
			// The four creases sit 1.6 apart, at x -2.4, -0.8, 0.8 and 2.4.
			marks[i] = Scene.Sprite(Scene.Box("mark" + (i + 1), panel, -2.4f + 1.6f * i, 0.5f, 0.8f, 0.8f), "crease").AddComponent<removableMarks>();
		}
		GameObject iron = Scene.Sprite(Scene.Make("iron", panel, 0f, 0f), "iron");
		IroningTask task = Scene.Task<IroningTask>(panel, number);
		// tool takes the iron's tk2dSprite component rather than its object.
		task.tool = iron.GetComponent<tk2dSprite>();
		task.marks = marks;
		return task;
	}

	public static Task KnittingDouble(int number)
	{
		GameObject panel = Scene.Panel("KnittingDouble", true, false);
		string[] names = { "scarf", "hat" };
		GameObject[] items = new GameObject[names.Length];
		GameObject[] starts = new GameObject[names.Length];
		GameObject[] finishes = new GameObject[names.Length];
		for (int i = 0; i < names.Length; i++)
		{
			// The scarf sits at x -1 and the hat at x 1.
			float x = -1f + 2f * i;
			items[i] = Scene.Sprite(Scene.Make(names[i], panel, x, 0f), names[i]);
			Scene.Tween<TweenPosition>(items[i], UITweener.Style.Once, 0.5f);
			starts[i] = Scene.Make(names[i] + " start", panel, x, 0f);
			// The items finish at (-3.5, 2) and (3.5, 2), at the top left and top right.
			finishes[i] = Scene.Make(names[i] + " done", panel, -3.5f + 7f * i, 2f);
		}
		// The items are made before Knitting adds the shared parts and the script, so the script
		// still comes last.
		KnittingDoubleItemsTask task = Knitting<KnittingDoubleItemsTask>(panel, number);
		// FindChild looks up the names that Knitting gave its parts, and "progress" is the name
		// Bar gives. If either side is renamed, the lookup returns null and these lines throw.
		task.endPoint = panel.transform.FindChild("end").gameObject;
		task.knittedItems = items;
		task.knittedItemStartLocation = starts;
		task.knittedItemFinishLocation = finishes;
		task.leftHand = panel.transform.FindChild("left hand").gameObject;
		task.rightHand = panel.transform.FindChild("right hand").gameObject;
		task.progressBar = panel.transform.FindChild("progress").GetComponent<ProgressBar>();
		return task;
	}

	public static Task Knitting(int number)
	{
		GameObject panel = Scene.Panel("Knitting", true, false);
		GameObject scarf = Scene.Sprite(Scene.Make("scarf", panel, 0f, 0f), "scarf");
		KnittingTask task = Knitting<KnittingTask>(panel, number);
		task.endPoint = panel.transform.FindChild("end").gameObject;
		task.knittedItem = scarf;
		task.leftHand = panel.transform.FindChild("left hand").gameObject;
		task.rightHand = panel.transform.FindChild("right hand").gameObject;
		task.progressBar = panel.transform.FindChild("progress").GetComponent<ProgressBar>();
		return task;
	}

	public static Task MoveObjects(int number)
	{
		GameObject panel = Scene.Panel("MoveObjects", true, false);
		// The tray is 3.8 wide at x 2, so it spans x 0.1 to 3.9, and the three holes at 0.8, 2.0
		// and 3.2 fall inside it.
		GameObject area = Scene.Sprite(Scene.Box("area", panel, 2f, 0f, 3.8f, 1.6f), "tray");
		GameObject[] balls = new GameObject[3];
		GameObject[] holes = new GameObject[balls.Length];
		for (int i = 0; i < balls.Length; i++)
		{
			holes[i] = Scene.Sprite(Scene.Box("hole" + (i + 1), panel, 0.8f + 1.2f * i, 0f, 0.9f, 0.9f), "hole");
			// Each hole is reset to z -0.15, which puts it in front of the tray at -0.1 and behind
			// the balls at -0.3.
			holes[i].transform.localPosition = new Vector3(0.8f + 1.2f * i, 0f, -0.15f);
			holes[i].AddComponent<Hole>();
			// The balls start in a column at x -3 and y 1.5, 0.3 and -0.9.
			balls[i] = Draggable(Scene.Sprite(Scene.Box("ball" + (i + 1), panel, -3f, 1.5f - 1.2f * i, 0.7f, 0.7f), "ball"));
			balls[i].AddComponent<EggScript>();
		}
		MoveObjectTask task = Scene.Task<MoveObjectTask>(panel, number);
		task.objects = balls;
		task.objectPosition = holes;
		task.singlePlacementArea = area;
		task.gameCam = Scene.GameCamera;
		return task;
	}

	public static Task NailPolish(int number)
	{
		GameObject panel = Scene.Panel("NailPolish", true, false);
		GameObject[] nails = new GameObject[5];
		for (int i = 0; i < nails.Length; i++)
		{
			// The nails use the same layout as the Nails panel.
			nails[i] = Scene.Sprite(Scene.Box("nail" + (i + 1), panel, -2f + i, 0.3f, 0.6f, 0.9f), "nail_01");
		}
		GameObject polish = Scene.Sprite(Scene.Make("polish", panel, 0f, 0f), "polish");
		NailPolishTask task = Scene.Task<NailPolishTask>(panel, number);
		task.nails = nails;
		task.tool = polish;
		return task;
	}

	public static Task SocialImage(int number)
	{
		GameObject panel = Scene.Panel("SocialImage", true, false);
		// Both texts start empty. The message to type is given below as a plain string.
		tk2dTextMesh message = Scene.Text(Scene.Make("message", panel, 0f, 2f), string.Empty);
		tk2dTextMesh typed = Scene.Text(Scene.Make("typed", panel, 0f, 1.4f), string.Empty);
		GameObject keyboard = Scene.Sprite(Scene.Box("keyboard", panel, 0f, -1.2f, 6f, 1.4f), "keyboard");
		ProgressBar bar = Scene.Bar(panel);
		// The upload panel on the left and the pictures panel on the right each hold one button
		// that sends its message to the panel. The pictures panel starts hidden.
		GameObject upload = Scene.Make("upload panel", panel, -1.5f, 0.4f);
		Scene.Send("upload", upload, 0f, 0f, panel, "uploadImagePressed");
		GameObject pictures = Scene.Make("pictures", panel, 1.5f, 0.4f);
		Scene.Send("picture", pictures, 0f, 0f, panel, "chooseImagePressed");
		pictures.SetActive(false);
		SocialMessageImageUpload task = Scene.Task<SocialMessageImageUpload>(panel, number);
		task.fullText = message;
		task.EmptyText = typed;
		task.message = "New nails!";
		task.typingArea = keyboard;
		task.progressBar = bar;
		task.uploadPicturePanel = upload;
		task.pictureChoicePanel = pictures;
		return task;
	}

	public static Task SocialMessage(int number)
	{
		GameObject panel = Scene.Panel("SocialMessage", true, false);
		tk2dTextMesh message = Scene.Text(Scene.Make("message", panel, 0f, 2f), string.Empty);
		tk2dTextMesh typed = Scene.Text(Scene.Make("typed", panel, 0f, 1.4f), string.Empty);
		GameObject keyboard = Scene.Sprite(Scene.Box("keyboard", panel, 0f, -1.2f, 6f, 1.4f), "keyboard");
		ProgressBar bar = Scene.Bar(panel);
		SocialMessageTask task = Scene.Task<SocialMessageTask>(panel, number);
		task.fullText = message;
		task.EmptyText = typed;
		task.message = "So busy";
		task.typingArea = keyboard;
		task.progressBar = bar;
		return task;
	}

	// Shared parts

	/// <summary>
	/// Brings a dragged object in front of the places it is dropped on.
	/// </summary>
	private static GameObject Draggable(GameObject obj)
	{
		Vector3 at = obj.transform.localPosition;
		// Only z changes: -0.3 puts the object in front of siblings made by Make, which sit at z
		// -0.1.
		obj.transform.localPosition = new Vector3(at.x, at.y, -0.3f);
		return obj;
	}

	private static ScissorScript Scissors(GameObject panel, string colour, float x)
	{
		// The scissors sit at y 1.5, above their drop places, and their box is 1 by 1.
		GameObject scissors = Draggable(Scene.Sprite(Scene.Box(colour + " scissors", panel, x, 1.5f, 1f, 1f), "scissors"));
		// The clip is named colour + " cut", the same string given as scissorsAnimName, so the
		// script can find the clip by that name.
		Scene.AddClip(scissors.AddComponent<Animation>(), colour + " cut", 1f, WrapMode.Once, null);
		ScissorScript script = scissors.AddComponent<ScissorScript>();
		script.scissorsAnimName = colour + " cut";
		return script;
	}

	/// <summary>
	/// An egg behind its scissors; once cut out, its tween brings it down into reach.
	/// </summary>
	private static GameObject CutEgg(GameObject panel, string colour, float x)
	{
		GameObject egg = Scene.Sprite(Scene.Box(colour + " egg", panel, x, 1.5f, 1f, 1.2f), colour + " egg");
		TweenPosition tween = Scene.Tween<TweenPosition>(egg, UITweener.Style.Once, 0.5f);
		// from is the egg's built place, (x, 1.5, -0.1), and to brings it to (x, 0, -0.2).
		tween.from = egg.transform.localPosition;
		tween.to = new Vector3(x, 0f, -0.2f);
		return egg;
	}

	private static EggColouringScript PaintEgg(GameObject panel, string name, float x, bool isTemplate)
	{
		// The egg is an empty parent at y 0.3 whose sections are its children.
		GameObject egg = Scene.Make(name, panel, x, 0.3f);
		tk2dSprite[] sections = new tk2dSprite[7];
		for (int i = 0; i < sections.Length; i++)
		{
			// The seven sections run from y 1.5 down to -1.5 in steps of 0.5; for i = 6, 1.5 - 3
			// gives -1.5. Each is 0.45 high, leaving a 0.05 gap.
			sections[i] = Scene.Sprite(Scene.Box("section" + (i + 1), egg, 0f, 1.5f - 0.5f * i, 1.6f, 0.45f), "egg section").GetComponent<tk2dSprite>();
		}
		EggColouringScript script = egg.AddComponent<EggColouringScript>();
		script.eggSections = sections;
		script.isTemplate = isTemplate;
		script.gameCam = Scene.GameCamera;
		return script;
	}

	/// <summary>
	/// A sprite on a blank texture with a 2D box, whose pixels the script clears as it is rubbed.
	/// </summary>
	private static RemovalMaskScript Removable(GameObject panel, string name, float x, float y, float w, float h)
	{
		GameObject obj = Scene.Make(name, panel, x, y);
		tk2dSprite sprite = Scene.Textured(obj, name);
		// The box is 2D with size w by h, and no 3D box is added. Because of that, At in Commands
		// uses the object's position, and Rub uses this box scaled by lossyScale.
		obj.AddComponent<BoxCollider2D>().size = new Vector2(w, h);
		RemovalMaskScript removal = obj.AddComponent<RemovalMaskScript>();
		removal.faceMask = sprite;
		removal.gameCam = Scene.GameCamera;
		removal.removeMask = true;
		return removal;
	}

	/// <summary>
	/// A knitting panel: the end point, the two hands, the progress bar and the left and right
	/// buttons, then the script.
	/// </summary>
	private static T Knitting<T>(GameObject panel, int number) where T : Task, new()
	{
		// The end point is an empty marker at y -2, found again by its name "end".
		Scene.Make("end", panel, 0f, -2f);
		// The hands swing 20 degrees each way about z, in ping-pong, over 0.3 seconds. Tween
		// leaves them disabled until the script starts them.
		Scene.Tween<TweenRotation>(Scene.Sprite(Scene.Make("left hand", panel, -2.5f, -0.5f), "left hand"), UITweener.Style.PingPong, 0.3f).to = new Vector3(0f, 0f, 20f);
		Scene.Tween<TweenRotation>(Scene.Sprite(Scene.Make("right hand", panel, 2.5f, -0.5f), "right hand"), UITweener.Style.PingPong, 0.3f).to = new Vector3(0f, 0f, -20f);
		Scene.Bar(panel);
		// The left and right buttons at x ±3.8 and y -1.8 send leftPressed and rightPressed to the
		// panel, where the script is added next.
		Scene.Send("left", panel, -3.8f, -1.8f, panel, "leftPressed");
		Scene.Send("right", panel, 3.8f, -1.8f, panel, "rightPressed");
		return Scene.Task<T>(panel, number);
	}
}
