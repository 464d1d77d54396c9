-- Stage 1101 (chapter 1, The Ford), a player of the law, in Simplified Chinese.

function start_battle()
	return talk({
		{ "奥尔德里克", "card1001", RIGHT, "掠夺者来到渡口了！守住防线，直到钟声响起。" },
		{ "hero", "", LEFT, "以秩序之名，他们谁也别想渡过这条河。" },
	}, scene.start_battle)
end

function zone_01()
	return talk({
		{ "奥尔德里克", "card1001", RIGHT, "芦苇里还有更多敌人。大家别散开！" },
	}, scene.resume)
end

function win()
	return talk({
		{ "hero", "", LEFT, "渡口是我们的了。照顾好伤员。" },
		{ "奥尔德里克", "card1001", RIGHT, "他们还会回来的，带着比火把更可怕的东西。" },
	}, scene.win)
end
