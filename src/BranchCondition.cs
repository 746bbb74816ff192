/*
 * Lists item condition values for attribution, with NONE as the final entry.
 */
using UnityEngine;

public enum BranchCondition
{
	OTHER,
	NEW,
	GOOD,
	FAIR,
	POOR,
	USED,
	REFURBISHED,
	EXCELLENT,
	NONE
}
