/*
 * Keeps six long counters on top of SimpleFile's m_values store: pennies, last denomination, total
 * pennies in and out, play count and cycle count. Each counter has the same five methods: Set
 * writes the key, Get converts the stored object to long, ChangeBy adds a signed delta through Get
 * and Set, Reset writes the start value, and Print only reads. setAllDefaultValues and
 * printAllValues run the Reset and Print of every counter in the same fixed order.
 */
using System;

/// <summary>
/// Persistent counters kept as longs in the m_values store under fixed string keys. Changing a key
/// string loses the value already saved under the old key.
/// </summary>
public class GameStats : SimpleFile
{
	public GameStats()
	{
	}

	public void SetPennies( long val )
	{
		string key = "PENNIES";
		// The value is boxed as a long under the key; nothing is written to disk here.
		m_values[ key ] = val;
	}

	public long GetPennies()
	{
		string key = "PENNIES";
		object val = m_values[ key ];
		
		// Convert.ToInt64 accepts any boxed number, so a value stored as another numeric type
		// still reads back as long; a null value gives 0.
		return Convert.ToInt64( val );
	}

	public void ChangePenniesBy( long val )
	{
		// val is signed: with 100 pennies, ChangePenniesBy(-25) leaves 75.
		long cur_val = GetPennies();
		cur_val += val;
		SetPennies( cur_val );
	}

	public void ResetPennies()
	{
		// A reset starts the player with 100 pennies.
		SetPennies( 100 );
	}

	public void PrintPennies()
	{
		long cur_val = GetPennies();
	}

	public void SetLastDenom( long val )
	{
		string key = "LAST_DENOM";
		m_values[ key ] = val;
	}

	public long GetLastDenom()
	{
		string key = "LAST_DENOM";
		object val = m_values[ key ];
		
		return Convert.ToInt64( val );
	}

	public void ChangeLastDenomBy( long val )
	{
		long cur_val = GetLastDenom();
		cur_val += val;
		SetLastDenom( cur_val );
	}

	/// <summary>
	/// The last denomination restarts at 1, not 0.
	/// </summary>
	public void ResetLastDenom() {   SetLastDenom( 1 );    }
	public void PrintLastDenom()
	{
		long cur_val = GetLastDenom();
	}

	public void SetTotalPennyIn( long val ) { string key = "TOTAL_PENNY_IN"; m_values[ key ] = val; }
	public long GetTotalPennyIn() { string key = "TOTAL_PENNY_IN"; object val = m_values[ key ]; return Convert.ToInt64( val ); }
	/// <summary>
	/// Same read, add, write pattern as ChangePenniesBy, keyed by TOTAL_PENNY_IN.
	/// </summary>
	public void ChangeTotalPennyInBy( long val ) { long cur_val = GetTotalPennyIn(); cur_val += val; SetTotalPennyIn( cur_val ); }
	public void ResetTotalPennyIn() {   SetTotalPennyIn( 0 );    }
	public void PrintTotalPennyIn() { long cur_val = GetTotalPennyIn(); }

	public void SetTotalPennyOut( long val ) { string key = "TOTAL_PENNY_OUT"; m_values[ key ] = val; }
	public long GetTotalPennyOut() { string key = "TOTAL_PENNY_OUT"; object val = m_values[ key ]; return Convert.ToInt64( val ); }
	public void ChangeTotalPennyOutBy( long val ) { long cur_val = GetTotalPennyOut(); cur_val += val; SetTotalPennyOut( cur_val ); }
	public void ResetTotalPennyOut() {   SetTotalPennyOut( 0 );    }
	public void PrintTotalPennyOut() { long cur_val = GetTotalPennyOut(); }

	public void SetTotalPlayCount( long val ) { string key = "TOTAL_PLAY_COUNT"; m_values[ key ] = val; }
	public long GetTotalPlayCount() { string key = "TOTAL_PLAY_COUNT"; object val = m_values[ key ]; return Convert.ToInt64( val ); }
	public void ChangeTotalPlayCountBy( long val ) { long cur_val = GetTotalPlayCount(); cur_val += val; SetTotalPlayCount( cur_val ); }
	public void ResetTotalPlayCount() {   SetTotalPlayCount( 0 );    }
	public void PrintTotalPlayCount() { long cur_val = GetTotalPlayCount(); }

	public void SetTotalCycleCount( long val ) { string key = "TOTAL_CYCLE_COUNT"; m_values[ key ] = val; }
	public long GetTotalCycleCount() { string key = "TOTAL_CYCLE_COUNT"; object val = m_values[ key ]; return Convert.ToInt64( val ); }
	public void ChangeTotalCycleCountBy( long val ) { long cur_val = GetTotalCycleCount(); cur_val += val; SetTotalCycleCount( cur_val ); }
	public void ResetTotalCycleCount() {   SetTotalCycleCount( 0 );    }
	public void PrintTotalCycleCount() { long cur_val = GetTotalCycleCount(); }

	/// <summary>
	/// Start values: 100 pennies, last denomination 1, and 0 for the four totals.
	/// </summary>
	public override void setAllDefaultValues()
	{
		ResetPennies();
		ResetLastDenom();
		ResetTotalPennyIn();
		ResetTotalPennyOut();
		ResetTotalPlayCount();
		ResetTotalCycleCount();
	}

	public override void printAllValues()
	{
		PrintPennies();
		PrintLastDenom();
		PrintTotalPennyIn();
		PrintTotalPennyOut();
		PrintTotalPlayCount();
		PrintTotalCycleCount();
	}
}
