using UnityEngine;

/// <summary>
/// The boosts of the career BOOSTS screen. Index i is the boost that
/// StartScenes1Starter.makeChoose maps to case i; each shows icon i.
/// </summary>
public static class listShopping
{
	public const int LIST_COUNT = 8;
	public const int LIST_TEXTURE = 8;

	public static StartScenes1Starter.listStruct[] listMessage = new StartScenes1Starter.listStruct[]
	{
		item(0, 300, "RANDOM:\nOne more boost, drawn\nat random."),
		item(1, 500, "CONTACT +3:\nA wider timing window."),
		item(2, 400, "SPEED +2:\nYour fielders run faster."),
		item(3, 400, "QTE:\nMore chances for a QTE."),
		item(4, 800, "EXTRA AT-BAT:\nOne more at-bat after\nthe third out."),
		item(5, 600, "POWER +3:\nLonger hits."),
		item(6, 700, "HOME RUN +1:\nEach home run scores\none more run."),
		item(7, 1000, "DOUBLE COINS:\nThe coins of the match\nare doubled."),
	};

	static StartScenes1Starter.listStruct item(int textureIndex, float cost, string destribe)
	{
		StartScenes1Starter.listStruct s = new StartScenes1Starter.listStruct();
		s.textureIndex = textureIndex;
		s.cost = cost;
		s.destribe = destribe;
		return s;
	}
}
