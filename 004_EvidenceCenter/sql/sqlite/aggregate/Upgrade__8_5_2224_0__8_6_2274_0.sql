UPDATE DbVersion SET Major = 8, Minor = 6, Build = 2274;
