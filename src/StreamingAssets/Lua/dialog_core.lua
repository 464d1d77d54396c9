-- Shared by the dialogue scripts; ScriptManager runs it before each of them.
-- An entry function (start_battle, zone_NN, judge, after_judge, win; intro and part_c of the
-- prologue) returns a step function, which ScriptManager calls every frame while it returns true.
-- talk() builds that step function from a list of lines, shown one by one: each line suspends the
-- script until the player has read it (the dialog resumes it), then the next comes; after the last
-- the dialog closes and finish (if given) runs.
-- A line is { speaker, model, side (0 left, 1 right), text, face }; speaker "hero" is the
-- player's lead hero.

LEFT = 0
RIGHT = 1
DIALOG_MODEL = 1

function talk(lines, finish)
	local co = coroutine.create(function()
		dialog.create(DIALOG_MODEL)
		for _, l in ipairs(lines) do
			if dialog.is_skipping() then
				break
			end
			scene.suspend()
			dialog.set_content(l[1], l[2] or "", l[3] or LEFT, l[4], l[5] or "")
			coroutine.yield()
		end
		dialog.destroy()
		if finish then
			finish()
		end
	end)
	return function()
		if scene.suspended() then
			return true
		end
		if coroutine.status(co) == "dead" then
			return false
		end
		local ok, err = coroutine.resume(co)
		if not ok then
			print("dialog script: " .. tostring(err))
			return false
		end
		return coroutine.status(co) ~= "dead"
	end
end
