using System;
using System.Collections.Generic;

using com.alvoria.anno;
using com.alvoria.anno.clientlogic;

/// <summary>
/// A production chain: the building at its end and, level by level, the buildings that make its
/// inputs, then the inputs of those. Its shape is the number of buildings on each level, the
/// root's level first; a chain view is made for one shape, given by its raw tree description
/// (one byte per level).
/// </summary>
public class ProductionChainDescription
{
	/// <summary>
	/// Tells chains apart by their shape only.
	/// </summary>
	public static readonly IEqualityComparer<ProductionChainDescription> COMPARER = new ShapeComparer();

	public BuildingGVO rootBuilding { get; private set; }
	/// <summary>
	/// The building the chain was asked for: the one at its end.
	/// </summary>
	public BuildingGVO selectedBuilding { get { return rootBuilding; } }
	public List<List<BuildingGVO>> buildingsInChain { get; private set; }

	private readonly byte[] mShape;

	private ProductionChainDescription(BuildingGVO rootBuilding, List<List<BuildingGVO>> buildingsInChain, byte[] shape)
	{
		this.rootBuilding = rootBuilding;
		this.buildingsInChain = buildingsInChain;
		mShape = shape;
	}

	/// <summary>
	/// A chain of the shape alone, without buildings.
	/// </summary>
	public static ProductionChainDescription create(byte[] rawTreeDescription)
	{
		return new ProductionChainDescription(null, new List<List<BuildingGVO>>(), rawTreeDescription ?? new byte[0]);
	}

	/// <summary>
	/// The chain that ends at the building. Each level holds the producers of the inputs of the
	/// level before, every building once; with limitChainToSingle only the first producer of each
	/// input counts.
	/// </summary>
	public static ProductionChainDescription generate(BuildingGVO building, bool limitChainToSingle)
	{
		var levels = new List<List<BuildingGVO>>();
		var seen = new HashSet<string> { building.name };
		var current = new List<BuildingGVO> { building };

		while (true)
		{
			var next = new List<BuildingGVO>();
			foreach (var consumer in current)
			{
				foreach (var input in consumer.input.getInternalList())
				{
					foreach (var producer in producersOf(input))
					{
						if (seen.Add(producer.name))
						{
							next.Add(producer);
						}
						if (limitChainToSingle)
						{
							break;
						}
					}
				}
			}
			if (next.Count == 0)
			{
				break;
			}
			levels.Add(next);
			current = next;
		}

		var shape = new byte[levels.Count + 1];
		shape[0] = 1;
		for (int i = 0; i < levels.Count; i++)
		{
			shape[i + 1] = (byte)Math.Min(levels[i].Count, byte.MaxValue);
		}
		return new ProductionChainDescription(building, levels, shape);
	}

	private static IEnumerable<BuildingGVO> producersOf(string good)
	{
		var producers = global.buildingsByResource[good] as flash.Vector<BuildingGVO>;
		return producers != null ? producers.getInternalList() : new BuildingGVO[0];
	}

	private class ShapeComparer : IEqualityComparer<ProductionChainDescription>
	{
		public bool Equals(ProductionChainDescription a, ProductionChainDescription b)
		{
			if (ReferenceEquals(a, b))
			{
				return true;
			}
			if (a == null || b == null || a.mShape.Length != b.mShape.Length)
			{
				return false;
			}
			for (int i = 0; i < a.mShape.Length; i++)
			{
				if (a.mShape[i] != b.mShape[i])
				{
					return false;
				}
			}
			return true;
		}

		public int GetHashCode(ProductionChainDescription description)
		{
			int hash = description.mShape.Length;
			foreach (var count in description.mShape)
			{
				hash = hash * 31 + count;
			}
			return hash;
		}
	}
}
