UPDATE DbVersion SET Major = 10, Minor = 2, Build = 6421;
