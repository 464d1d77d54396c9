-- Stage 1101 (chapter 1, The Ford), a player of chaos, in Simplified Chinese.

function start_battle()
	return talk({
		{ "布罗姆", "card1003", RIGHT, "要塞的士兵守着渡口。冲垮他们！" },
		{ "hero", "", LEFT, "混沌不听命于任何河流与城墙。" },
	}, scene.start_battle)
end

function zone_01()
	return talk({
		{ "布罗姆", "card1003", RIGHT, "他们像青蛙一样躲在芦苇里。把他们烧出来！" },
	}, scene.resume)
end

function win()
	return talk({
		{ "hero", "", LEFT, "渡口打开了。向磨坊进发。" },
		{ "布罗姆", "card1003", RIGHT, "哈！让边境要塞听听我们来了。" },
	}, scene.win)
end
