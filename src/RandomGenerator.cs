using System;
using System.Threading;

/// <summary>
/// Random source (xorshift64*), seeded from the clock; each instance also mixes in its own count,
/// so two sources made in the same tick still differ.
/// </summary>
public class RandomGenerator
{
	private static long instanceCount;
	private ulong state;

	public RandomGenerator()
	{
		ulong count = (ulong)Interlocked.Increment(ref instanceCount);
		state = (ulong)DateTime.UtcNow.Ticks ^ (count * 0x9E3779B97F4A7C15UL);
		if(state == 0)
		{
			state = 1;
		}
	}

	public ulong getGlobalRandomValue()
	{
		state ^= state >> 12;
		state ^= state << 25;
		state ^= state >> 27;
		return state * 2685821657736338717UL;
	}
}
