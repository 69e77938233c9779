// Stand-in for NGUI (being written).
