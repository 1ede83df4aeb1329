public partial class PayTable {
    /// <summary>
    /// Flat payout grid indexed as (marked - 1) * 10 + hits. The 110 slots cover marked 1 to 10,
    /// and marked 10 with 10 hits maps to 90 + 10 = 100. Neither table loader writes the cells for
    /// marked 1, so they stay 0.
    /// </summary>
    private int[] payouts;
    public PayTable() {
        // The constructor always finishes by loading the standard table, so a new instance pays by
        // it until LoadAlternateTable is called.
        this.payouts = new int[110];
        for (int i = 0; i < 110; i++) {
            this.payouts[i] = 0;
        }
        this.LoadStandardTable();
    }
    public void SetPayout(int marked, int hits, int payout) {
        // Marked 0 has no row and is ignored. A marked or hits value that pushes the index outside
        // 0 to 109 throws IndexOutOfRangeException.
        if (marked == 0) {
            return;
        }
        marked--;
        // For example, marked 4 with 3 hits writes slot 3 * 10 + 3 = 33.
        int index = marked * 10 + hits;
        this.payouts[index] = payout;
    }
    /// <summary>
    /// Tries spot counts 0 through 9 and returns the first one whose all-hit payout is nonzero.
    /// With the standard table, 1 spot pays nothing and 2 of 2 pays 9, so it returns 2. It returns
    /// 0 when none pays, which matches the result for spot count 0.
    /// </summary>
    public long FindFirstPayingSpot() {
        for (int spots = 0; spots < 10; spots++) {
            long payout = this.GetPayout(spots, spots);
            if (payout > 0L) {
                return spots;
            }
        }
        return 0L;
    }
    public long GetPayout(long marked, long hits) {
        // Marked 0 pays 0 without indexing any row. Other marked values use the same index formula
        // as SetPayout and throw when out of range.
        if (marked == 0L) {
            return 0L;
        }
        marked--;
        long index = marked * 10L + hits;
        return this.payouts[index];
    }
    /// <summary>
    /// Values are per unit of bet; PayTableView multiplies them by bet and bonus multiplier. Every
    /// cell for marked 2 to 10 with hits from 0 up to marked is written.
    /// </summary>
    public void LoadStandardTable() {
        this.SetPayout(2, 0, 0);
        this.SetPayout(2, 1, 1);
        this.SetPayout(2, 2, 9);
        this.SetPayout(3, 0, 0);
        this.SetPayout(3, 1, 0);
        this.SetPayout(3, 2, 3);
        this.SetPayout(3, 3, 40);
        this.SetPayout(4, 0, 0);
        this.SetPayout(4, 1, 0);
        this.SetPayout(4, 2, 1);
        this.SetPayout(4, 3, 5);
        this.SetPayout(4, 4, 110);
        this.SetPayout(5, 0, 0);
        this.SetPayout(5, 1, 0);
        this.SetPayout(5, 2, 1);
        this.SetPayout(5, 3, 2);
        this.SetPayout(5, 4, 10);
        this.SetPayout(5, 5, 500);
        this.SetPayout(6, 0, 0);
        this.SetPayout(6, 1, 0);
        this.SetPayout(6, 2, 0);
        this.SetPayout(6, 3, 1);
        this.SetPayout(6, 4, 10);
        this.SetPayout(6, 5, 100);
        this.SetPayout(6, 6, 1500);
        this.SetPayout(7, 0, 0);
        this.SetPayout(7, 1, 0);
        this.SetPayout(7, 2, 0);
        this.SetPayout(7, 3, 1);
        this.SetPayout(7, 4, 7);
        this.SetPayout(7, 5, 15);
        this.SetPayout(7, 6, 250);
        this.SetPayout(7, 7, 5500);
        this.SetPayout(8, 0, 0);
        this.SetPayout(8, 1, 0);
        this.SetPayout(8, 2, 0);
        this.SetPayout(8, 3, 1);
        this.SetPayout(8, 4, 5);
        this.SetPayout(8, 5, 10);
        this.SetPayout(8, 6, 40);
        this.SetPayout(8, 7, 200);
        this.SetPayout(8, 8, 15000);
        this.SetPayout(9, 0, 0);
        this.SetPayout(9, 1, 0);
        this.SetPayout(9, 2, 0);
        this.SetPayout(9, 3, 1);
        this.SetPayout(9, 4, 2);
        this.SetPayout(9, 5, 5);
        this.SetPayout(9, 6, 15);
        this.SetPayout(9, 7, 200);
        this.SetPayout(9, 8, 3000);
        this.SetPayout(9, 9, 10000);
        this.SetPayout(10, 0, 0);
        this.SetPayout(10, 1, 0);
        this.SetPayout(10, 2, 0);
        this.SetPayout(10, 3, 0);
        this.SetPayout(10, 4, 2);
        this.SetPayout(10, 5, 5);
        this.SetPayout(10, 6, 12);
        this.SetPayout(10, 7, 50);
        this.SetPayout(10, 8, 300);
        this.SetPayout(10, 9, 2500);
        this.SetPayout(10, 10, 20000);
    }
    /// <summary>
    /// Writes exactly the same cells as LoadStandardTable, so either loader fully replaces the
    /// other. Ten cells differ: for example, 2 of 2 pays 6 here against 9, and 8 hits on 9 marked
    /// pays 6000 against 3000.
    /// </summary>
    public void LoadAlternateTable() {
        this.SetPayout(2, 0, 0);
        this.SetPayout(2, 1, 1);
        this.SetPayout(2, 2, 6);
        this.SetPayout(3, 0, 0);
        this.SetPayout(3, 1, 0);
        this.SetPayout(3, 2, 3);
        this.SetPayout(3, 3, 40);
        this.SetPayout(4, 0, 0);
        this.SetPayout(4, 1, 0);
        this.SetPayout(4, 2, 1);
        this.SetPayout(4, 3, 5);
        this.SetPayout(4, 4, 110);
        this.SetPayout(5, 0, 0);
        this.SetPayout(5, 1, 0);
        this.SetPayout(5, 2, 1);
        this.SetPayout(5, 3, 2);
        this.SetPayout(5, 4, 10);
        this.SetPayout(5, 5, 500);
        this.SetPayout(6, 0, 0);
        this.SetPayout(6, 1, 0);
        this.SetPayout(6, 2, 0);
        this.SetPayout(6, 3, 1);
        this.SetPayout(6, 4, 5);
        this.SetPayout(6, 5, 50);
        this.SetPayout(6, 6, 1500);
        this.SetPayout(7, 0, 0);
        this.SetPayout(7, 1, 0);
        this.SetPayout(7, 2, 0);
        this.SetPayout(7, 3, 1);
        this.SetPayout(7, 4, 7);
        this.SetPayout(7, 5, 15);
        this.SetPayout(7, 6, 250);
        this.SetPayout(7, 7, 5500);
        this.SetPayout(8, 0, 0);
        this.SetPayout(8, 1, 0);
        this.SetPayout(8, 2, 0);
        this.SetPayout(8, 3, 1);
        this.SetPayout(8, 4, 5);
        this.SetPayout(8, 5, 10);
        this.SetPayout(8, 6, 50);
        this.SetPayout(8, 7, 400);
        this.SetPayout(8, 8, 15000);
        this.SetPayout(9, 0, 0);
        this.SetPayout(9, 1, 0);
        this.SetPayout(9, 2, 0);
        this.SetPayout(9, 3, 1);
        this.SetPayout(9, 4, 3);
        this.SetPayout(9, 5, 6);
        this.SetPayout(9, 6, 25);
        this.SetPayout(9, 7, 250);
        this.SetPayout(9, 8, 6000);
        this.SetPayout(9, 9, 10000);
        this.SetPayout(10, 0, 0);
        this.SetPayout(10, 1, 0);
        this.SetPayout(10, 2, 0);
        this.SetPayout(10, 3, 0);
        this.SetPayout(10, 4, 2);
        this.SetPayout(10, 5, 5);
        this.SetPayout(10, 6, 12);
        this.SetPayout(10, 7, 50);
        this.SetPayout(10, 8, 300);
        this.SetPayout(10, 9, 2500);
        this.SetPayout(10, 10, 20000);
    }
}
